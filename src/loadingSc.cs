using UnityEngine;
 
/// <summary>
/// Covers the whole screen with a texture while a level loads.
/// </summary>
public class loadingSc : MonoBehaviour {
   public Texture loadingTexture;
   private bool loading=true;
   private static loadingSc instance;
 
 void Awake(){
  // Only the first cover is kept: the copy in a scene loaded again goes at once.
  if(instance != null){
    Destroy(gameObject);
    return;
  }
  instance = this;
  // Survives scene changes so the cover is drawn during the load itself.
  DontDestroyOnLoad( gameObject );
 }
 void Update () { 
   if(Application.isLoadingLevel){
     loading = true;
   }else{
     loading = false;
   }
 }
    
 void OnGUI(){
   if(loading){
     // Stretched to fill the screen regardless of aspect ratio.
     GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadingTexture, ScaleMode.StretchToFill);
  }
 }
}
