/*
 * Draws the Reporter on this same object on every GUI pass; Awake looks it up once.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour
{
	Reporter reporter;
	
	void Awake()
	{
		reporter = this.gameObject.GetComponent<Reporter>();
	}
	
	void OnGUI()
	{
		reporter.OnGUIDraw();
	}
}
