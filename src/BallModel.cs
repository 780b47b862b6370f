/*
 * Lifts the model to a fixed local height and shows a balloon during lobs only while parachute
 * mode is on. BallGridMovement adds the balloon when a lob starts and removes it when the lob ends
 * or is killed.
 */
using UnityEngine;
using DG.Tweening;

public class BallModel:ActorModel 
{

	public GameObject balloon;
	bool showBalloon;
	bool hasBalloon;
	string balloonName = "Balloon";

	public override void OnSetNewModel()
	{
		Vector3 modelLocalPosition = currentModel.transform.localPosition;
		currentModel.transform.localPosition = new Vector3(modelLocalPosition.x, 0.16f, modelLocalPosition.z);
		base.OnSetNewModel();
	}

	public void ActivateParachute()
	{
		showBalloon = true;
	}

	public void DeactivateParachute()
	{
		showBalloon = false;
	}

	public void AddBalloon()
	{
		if(showBalloon)
			AddExtraItem(balloon, balloonName, new Vector3(0, 0.3f, 0));
	}

	public void RemoveBalloon()
	{
		RemoveExtraItem(balloonName);
	}
}
