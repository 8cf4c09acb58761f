/*
 * Sets this object's Image sprite in Start by its name: img1 and img4 use their own textures,
 * while img2 and img3 first resize their texture and use its size as the rect of a sprite cut from
 * img1.
 */
using UnityEngine;
using UnityEngine.UI;
public class tempScript : MonoBehaviour {
	public Texture2D img1;
	public Texture2D img2;
	public Texture2D img3;
	public Texture2D img4;
	// Use this for initialization
	void Start () {
	if (this.gameObject.name.Equals("img1")) {
			Image img = this.gameObject.GetComponent<Image>();
			// Fixed 250 by 200 rect from the bottom-left corner, with a centred pivot.
			Sprite sp=Sprite.Create(img1,new Rect(0,0,250f,200f),new Vector2(0.5f,0.5f));
			img.sprite=sp;
				} else if(this.gameObject.name.Equals("img4")){
			Image img = this.gameObject.GetComponent<Image>();
			Sprite sp=Sprite.Create(img4,new Rect(0,0,img4.width,img4.height),new Vector2(0.5f,0.5f));
			img.sprite=sp;
				}
		else if(this.gameObject.name.Equals("img2")){

			Image img = this.gameObject.GetComponent<Image>();
			img2.Resize(img.sprite.texture.width,img.sprite.texture.height);
			img2.Apply();
			Sprite sp=Sprite.Create(img1,new Rect(0,0,img2.width,img2.height),new Vector2(0.5f,0.5f));
			img.sprite=sp;
				}
		else if(this.gameObject.name.Equals("img3")){
			Image img = this.gameObject.GetComponent<Image>();
			
			img3.Resize(250,200);
			img3.Apply();
			Sprite sp=Sprite.Create(img1,new Rect(0,0,img3.width,img3.height),new Vector2(0.5f,0.5f));
			img.sprite=sp;
				}
	}	}
