/*
 * Stores the main director once; repeat Init calls return early after the first.
 */
using UnityEngine;

public class AnalyticsDirector : MonocleBehaviour
{
  public AnalyticsDirector(){}

  MainDirector director;

  public void Init(MainDirector d) {

    if (initialized) return;
    director = d;
    Debug.Log("Analytics Initialized");
    Initialize();

  }

}
