/*
 * Scales a fill sprite horizontally to a fraction of a reference sprite's width, which draws a bar
 * that shrinks toward empty.
 */
using UnityEngine;

public class HpBar : MonoBehaviour
{
    public Transform fullFillImage;
    public float fillAmount;
    public Transform fillImage;
    // Start is called before the first frame update
    void Start()
    {
        Vector3 scale = fillImage.localScale;
        scale.x = 1f;
        fillImage.localScale = scale;
        SetFillBar(fillAmount);
    }

    public void SetFillBar(float fillAmount)
    {
        // Clamping keeps the fill inside the bar; for example, 0.5 against a full width of 4 gives
        // 2.
        fillAmount = Mathf.Clamp01(fillAmount);
        Vector3 scale = fillImage.localScale;
        scale.x = fullFillImage.localScale.x * fillAmount;
        fillImage.localScale = scale;
    }
}
