using UnityEngine;

/// <summary>
/// The HUD's text: points, the small (single hit), medium (combo) and big (completed) labels that
/// clear themselves after a while, the challenge timer, gold, gems and the countdown.
/// </summary>
public class LabelController : MonoBehaviour
{
	public UILabel pointsLabel;
	public UILabel smallLabel;
	public UILabel mediumLabel;
	public UILabel bigLabel;
	public UILabel timerLabel;
	public UILabel goldLabel;
	public UILabel gemsLabel;
	public UILabel counterLabel;

	public float smallLabelTime = 1f;
	public float mediumLabelTime = 1.5f;
	public float bigLabelTime = 2.5f;

	public void updatePoints(int total)
	{
		pointsLabel.text = total.ToString();
	}

	public void updatePoints(int total, int added)
	{
		updatePoints(total);
		updateSmallLabel("+" + added, Color.white);
	}

	public void updateSmallLabel(string text, Color color)
	{
		showFor(smallLabel, text, color, "fadeSmallLabelOut", smallLabelTime);
	}

	public void updateMediumLabel(string text, Color color)
	{
		showFor(mediumLabel, text, color, "fadeMediumLabelOut", mediumLabelTime);
	}

	/// <summary>
	/// fontSize is the text size; the label stand-in has no size, so it is not applied.
	/// </summary>
	public void updateBigLabel(string text, Color color, int fontSize)
	{
		showFor(bigLabel, text, color, "fadeBigLabelOut", bigLabelTime);
	}

	private void showFor(UILabel label, string text, Color color, string fadeMethod, float time)
	{
		CancelInvoke(fadeMethod);
		label.color = color;
		label.text = text;
		Invoke(fadeMethod, time);
	}

	private void fadeSmallLabelOut()
	{
		smallLabel.text = string.Empty;
	}

	private void fadeMediumLabelOut()
	{
		mediumLabel.text = string.Empty;
	}

	public void fadeBigLabelOut()
	{
		CancelInvoke("fadeBigLabelOut");
		bigLabel.text = string.Empty;
	}

	public void updateTimer(string formattedTime, Color color)
	{
		timerLabel.color = color;
		timerLabel.text = formattedTime;
	}

	public void updateGold(int total, int added)
	{
		goldLabel.text = total.ToString();
	}

	public void updateGems(int total, int added)
	{
		gemsLabel.text = total.ToString();
	}

	public void setResources(int totalGold, int totalGems)
	{
		goldLabel.text = totalGold.ToString();
		gemsLabel.text = totalGems.ToString();
	}

	public void showCounter(string text)
	{
		counterLabel.text = text;
	}
}
