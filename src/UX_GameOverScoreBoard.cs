/*
 * Shows the run's score and the stored high score on 3D text meshes, plus a "+score" text.
 * ToggleParticle(true) briefly reveals that text, drifting it by (2,1,0) from a fixed local
 * position over 0.2 s before hiding it. UX_GameOver turns it on while the level bar fills and off
 * when the camera settles.
 */
using UnityEngine;
using DG.Tweening;


public class UX_GameOverScoreBoard : MonocleBehaviour
{
    private UX_Manager manager;
    private MainDirector mainDirector;
    private GameStorage storage;

    public TextMesh score;
    public TextMesh highScore;
    public GameObject meshObject;
    TextMesh meshText;

    public void Init ( UX_Manager m )
    {
        meshObject.SetActive(false);
        meshText = meshObject.GetComponent<TextMesh>();
        manager = m;
        mainDirector = m.mainDirector;
        storage = mainDirector.gameStorage;
        Initialize();
    }

	public void UpdateScore ()
	{
		score.text = mainDirector.currentScore.ToString();
		highScore.text = storage.PlayerHighScore.ToString();
        meshText.text = "+" + mainDirector.currentScore.ToString();
	}

    //PARTICLE SHOULD BE TOGGLE WHEN IT HAS COMPLETED 
	public void ToggleParticle ( bool em )
	{

        if (em)
        {
            meshObject.SetActive(em);
            meshObject.transform.localPosition = new Vector3(81.5f,13.5f, 47.4f);

            // em is true on this branch, so the completion callback sets the object inactive.
            meshObject.transform.DOLocalMove(new Vector3(83.5f,14.5f, 47.4f), 0.2f).OnComplete(delegate() { meshObject.SetActive(!em); });
        }
        else
        {
            meshObject.SetActive( em );
        }
        
    }
}
