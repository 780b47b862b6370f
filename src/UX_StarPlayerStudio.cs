/*
 * Shows one 3D player model in a display area. AddModel loads a prefab from Resources, scales it
 * in and spins it; SetTexture and then SetModelJersey apply head, jersey and shorts textures and
 * colour ramps; RemoveModel takes it away. Only one model exists at a time. It also toggles two
 * confetti objects with a sound, which needs Init to have supplied the audio director.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class UX_StarPlayerStudio : MonocleBehaviour
{
  public Transform modelHolder;
  public Transform background;
  public GameObject confettiObject;
  public GameObject coinConfettiObject;

  GameObject currentModel;

  Tween rotateTween;

  /// <summary>
  /// Ramp variant chosen per model in AddModel; appended as "_light" or "_dark" to every ramp path
  /// so head, jersey and shorts match.
  /// </summary>
  string type;

  /// <summary>
  /// Cached by SetTexture; clearing headRenderer marks all five stale, so the next SetTexture looks
  /// them up on the current model.
  /// </summary>
  Renderer headRenderer;
  Renderer bodyRenderer;
  Renderer leftHandRenderer;
  Renderer rightHandRenderer;
  Renderer legsRenderer;
  public AudioClip confettiEffect;

  PlayerTextureData data;

  AudioDirector audioDirector;
  
  public void Init( AudioDirector ad )
  {
    audioDirector = ad;
    
    Initialize();
    
    background.gameObject.SetActive( false );
  }

  public void ToggleConfetti( bool em )
  {
    if( em )
    {
      audioDirector.PlayAudio( confettiEffect );
    }
    confettiObject.SetActive( em );
  }

  public void ToggleCoinConfetti( bool em )
  {
    if( em )
    {
      audioDirector.PlayAudio( confettiEffect );
    }
     coinConfettiObject.SetActive( em );
  }
  
  public void AddModel( string path, int layer, bool rotate = true )
  {
    // Replaces any earlier model; clearing headRenderer forces SetTexture to find the new model's
    // parts.
    if( currentModel != null )
    {
      Destroy( currentModel );
      headRenderer = null;
    }

    // Stops the spin and zeroes the holder's rotation so the new model starts from no rotation.
    if( rotateTween != null )
    {
      rotateTween.Kill( false );
      modelHolder.localEulerAngles = Vector3.zero;
    }
    
    currentModel = Instantiate( Resources.Load( path ) ) as GameObject;
    currentModel.layer = layer;
    
    // GetComponentsInChildren includes the root, so every transform in the prefab ends up on the
    // given layer.
    Transform[] children = currentModel.GetComponentsInChildren<Transform>();
    
    for (int i = 0; i < children.Length; i++) 
    {
      children[i].gameObject.layer = layer;
    }

    currentModel.transform.SetParent( modelHolder );
    currentModel.transform.localPosition = Vector3.zero;

    // The Animator is turned off so it does not drive the model while it is shown.
    currentModel.GetComponent<Animator>().enabled = false;

    // Starts at zero scale and grows to 1 over 0.2 s after a 0.25 s delay; the background appears
    // when the growth begins.
    currentModel.transform.localScale = new Vector3( 0, 0, 0 );
    currentModel.transform.DOScale( 1, .2f ).SetDelay( .25f )
      .SetEase( Ease.OutBack )
      .OnStart( () =>
      {
        background.gameObject.SetActive( true );
      });
    
    TrailRenderer tr = currentModel.GetComponentInChildren<TrailRenderer>();

    if( tr != null )
    {
      tr.gameObject.SetActive( false );
    }
    
    if( rotate )
    {
      // Turns the holder a full 360 degrees around world Y every 5 s, looping forever at constant
      // speed.
      rotateTween = modelHolder.DORotate( new Vector3( 0, 360, 0 ), 5, RotateMode.WorldAxisAdd )
        .SetLoops( -1 )
        .SetEase( Ease.Linear );
    }

    // Range(0, 100) returns 0-99, so 66 of the 100 values give "light": about two models in three.
    type = UnityEngine.Random.Range( 0, 100 ) < 66 ? "light" : "dark";
  }

  /// <summary>
  /// Needs a model from AddModel; it finds the parts by child name and must run before
  /// SetModelJersey, which uses data and these renderers. Both hands take the jersey texture.
  /// </summary>
  public void SetTexture( PlayerTextureData d )
  {
    if( headRenderer == null )
    {
      headRenderer = currentModel.transform.FindChild("player_head").GetComponent<Renderer>();
      bodyRenderer = currentModel.transform.FindChild("player_body").GetComponent<Renderer>();
      leftHandRenderer = currentModel.transform.FindChild("player_handL").GetComponent<Renderer>();
      rightHandRenderer = currentModel.transform.FindChild("player_handR").GetComponent<Renderer>();
      legsRenderer = currentModel.transform.FindChild("player_legs").GetComponent<Renderer>();
    }

    data = d;
    
    Texture2D headTex = Resources.Load( d.headTexture ) as Texture2D;
    // The head ramp always uses the "Type1" entry.
    Texture2D headRamp = Resources.Load( d.headRamps["Type1"] + "_" + type ) as Texture2D;
    
    headRenderer.material.SetTexture( "_MainTex", headTex );
    headRenderer.material.SetTexture( "_ColorRamp", headRamp );

    Texture2D jerseyTex = Resources.Load( d.jerseyTexture ) as Texture2D;
    Texture2D shortsTex = Resources.Load( d.shortsTexture ) as Texture2D;

    bodyRenderer.material.SetTexture( "_MainTex", jerseyTex );
    leftHandRenderer.material.SetTexture( "_MainTex", jerseyTex );
    rightHandRenderer.material.SetTexture( "_MainTex", jerseyTex );
    legsRenderer.material.SetTexture( "_MainTex", shortsTex );

  }

  /// <summary>
  /// j and s are keys into the jersey and shorts ramp dictionaries saved by SetTexture.
  /// </summary>
  public void SetModelJersey( string j, string s )
  {
    if( currentModel == null )
      return;

    Texture2D jerseyRamp = Resources.Load( data.jerseyRamps[j] + "_" + type ) as Texture2D;
    Texture2D shortsRamp = Resources.Load( data.shortRamps[s] + "_" + type ) as Texture2D;

    bodyRenderer.material.SetTexture( "_ColorRamp", jerseyRamp );
    leftHandRenderer.material.SetTexture( "_ColorRamp", jerseyRamp );
    rightHandRenderer.material.SetTexture( "_ColorRamp", jerseyRamp );
    legsRenderer.material.SetTexture( "_ColorRamp", shortsRamp );
  }
 
  public void RemoveModel( bool animate = false )
  {
    // Clears the renderer cache and stops spinning even when no model is present.
    headRenderer = null;
    
    if( rotateTween != null )
    {
      rotateTween.Kill( false );
    }
    
    background.gameObject.SetActive( false );
    
    if( currentModel == null )
      return;
    
    if( animate )
    {
      // Shrinks over 0.2 s before destroying.
      currentModel.transform.DOScale( 0, .2f )
      .SetEase( Ease.InQuad )
      .OnComplete(()=>{
        Destroy( currentModel );
      });
    }
    else
    {
      Destroy( currentModel );
    }
    
  }
}
