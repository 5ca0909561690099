/*
 * Scrolls animMaterial's main texture each frame by speedX and speedY offset units per second of
 * game time.
 */
using UnityEngine;

[System.Serializable]
public class AnimateTexture : MonoBehaviour
{

  public Material animMaterial;
	public float speedX = 0;
	public float speedY = 0;
  public void  Start (){}
  
  public void  Update ()
  {
    animMaterial.SetTextureOffset("_MainTex", new Vector2(speedX * Time.time, speedY * Time.time));
  }
}
