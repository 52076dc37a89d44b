using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tints an image every frame, in the editor as well, from zeroColor to oneColor by the slider
/// value over its maximum.
/// </summary>
[ExecuteAlways]
public class SliderColorSet : MonoBehaviour
{
	public Color oneColor;
	public Color zeroColor;

	public Image image;
	public Slider slider;

	public void OnSliderValueChanges(float value)
	{
		image.color = Color.Lerp(zeroColor, oneColor, value / slider.maxValue);
	}

	private void Update()
	{
		OnSliderValueChanges(slider.value);
	}
}
