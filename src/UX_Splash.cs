/*
 * Plays the opening sequence. The first image shows over a white panel for 1.5 seconds, then the
 * panel clears and the second image shows for 1.5 seconds. Finally the splash object deactivates
 * and the title's PlayTitle runs.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UX_Splash : MonocleBehaviour 
{
	public Image daltavik;
	public Image jalritia;
	
	public GameObject WhitePanel;
	
	UX_Manager manager;
	
	public void Init (UX_Manager m) 
	{
		WhitePanel.SetActive (false);
		
		manager = m;
		
		Initialize ();
	}

	public void PlaySplash () 
	{
		WhitePanel.SetActive (true);
	
		daltavik.DOFade (1, 0);

		Sequence seq = DOTween.Sequence ();

		seq.Append (daltavik.DOFade(1, 0));
		seq.AppendInterval (1.5f);
		seq.Append (daltavik.DOFade(0, 0));
		seq.AppendCallback (()=>this.DeActiveWhitePanel());
		seq.Append (jalritia.DOFade(1, 0));
		seq.AppendInterval (1.5f);
		seq.OnComplete (delegate {
			this.gameObject.SetActive (false);
			seq.Kill();
			this.manager.title.PlayTitle ();
		});
	}
		
	void DeActiveWhitePanel() 
	{
		WhitePanel.SetActive (false);
	}
}
