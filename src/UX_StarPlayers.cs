/*
 * Lays out three grids of star buttons to suit the orientation, updating on each resolution change
 * event. Portrait fills the grids column-first and aligns them left, centre and right; landscape
 * fills row-first and aligns them top, middle and bottom.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent( typeof( ResolutionChange ) )]
public class UX_StarPlayers : MonocleBehaviour
{
  UX_StarPlayerSelect starSelect;

  ResolutionChange resChange;

	public GridLayoutGroup list1;
	public GridLayoutGroup list2;
	public GridLayoutGroup list3;

  public void Init( UX_StarPlayerSelect s )
  {
    resChange = GetComponent<ResolutionChange>();
    
    starSelect = s;

    resChange.onResolutionChange += OnResChange;

    Initialize();
  }
  
  void OnResChange( Resolution r )
  {
    // Any value other than PORTRAIT, including LANDSCAPE, takes the row-first layout.
    if( r == Resolution.PORTRAIT )
    {
      list1.startAxis = GridLayoutGroup.Axis.Vertical;
      list2.startAxis = GridLayoutGroup.Axis.Vertical;
      list3.startAxis = GridLayoutGroup.Axis.Vertical;

      list1.childAlignment = TextAnchor.MiddleLeft;
      list2.childAlignment = TextAnchor.MiddleCenter;
      list3.childAlignment = TextAnchor.MiddleRight;
    }
    else
    {
      list1.startAxis = GridLayoutGroup.Axis.Horizontal;
      list2.startAxis = GridLayoutGroup.Axis.Horizontal;
      list3.startAxis = GridLayoutGroup.Axis.Horizontal;

      list1.childAlignment = TextAnchor.UpperCenter;
      list2.childAlignment = TextAnchor.MiddleCenter;
      list3.childAlignment = TextAnchor.LowerCenter;
    }
  }
 }
