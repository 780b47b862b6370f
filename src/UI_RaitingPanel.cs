/*
 * Runs a three-step yes/no prompt. Yes to the first question asks about rating, and No asks about
 * feedback. Yes to either follow-up opens an external URL and hides the panel, and No to either
 * simply hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_RaitingPanel : MonoBehaviour {
	
	public Text questionText;
	
	private state currentState;
	
	private string text1 = "DO YOU LIKE ONE MORE RUN?";
	private string text2 = "WOULD YOU LIKE TO RATE US?";
	private string text3 = "WOULD YOU LIKE TO GIVE US FEEDBACK?";
	
	private void OnEnable(){
		// Every enable restarts at the first question.
		currentState = state.firstState;
		questionText.text = text1;
	}
	
	public void Yes(){
		if (currentState == state.firstState){
			questionText.text = text2;
			currentState = state.secondState;
		}else if (currentState == state.secondState){
			// Opens the rating page through the platform URL handler, then closes the panel.
			Application.OpenURL("market://details?id=com.example.OneMorePass");
			this.gameObject.SetActive(false);
		}else if (currentState == state.thirdState){
			// Opens a mail draft through the platform URL handler, then closes the panel.
			Application.OpenURL("mailto:support@studio.example?subject=ONE MORE PASS | FEEDBACK");
			this.gameObject.SetActive(false);
		}
	}
	
	public void No(){
		if (currentState == state.firstState){
			questionText.text = text3;
			currentState = state.thirdState;
		}else if (currentState == state.secondState){
			this.gameObject.SetActive(false);
		}else if (currentState == state.thirdState){
			this.gameObject.SetActive(false);
		}
	}
	
	private enum state{
		firstState, secondState, thirdState
	}
}
