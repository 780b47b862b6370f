/*
 * Keeps a tiled UI background's repeat counts matched to screen orientation: on each resolution
 * change event it writes the landscape or portrait X and Y counts into the Image material's
 * RepeatX and RepeatY floats.
 */
using UnityEngine;

[RequireComponent(typeof(ResolutionChange))]
public class UX_BackgroundTileSprite : MonoBehaviour 
{  
  public int portraitX;
  public int portraitY;

  public int landscapeX;
  public int landscapeY;

  UnityEngine.UI.Image img;

  void Awake()
  {
    img = GetComponent<UnityEngine.UI.Image>();
    ResolutionChange rc = GetComponent<ResolutionChange>();

    rc.onResolutionChange += OnResChange;
  }

 void OnResChange( Resolution r )
 {
   if( r == Resolution.LANDSCAPE )
   {
    img.material.SetFloat( "RepeatX", landscapeX );
		img.material.SetFloat( "RepeatY", landscapeY );
   }
   else
   {
      img.material.SetFloat( "RepeatX", portraitX );
 		  img.material.SetFloat( "RepeatY", portraitY );
   }
 }
}
