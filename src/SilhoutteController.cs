/*
 * When the player enters this trigger, opens a popup naming the decoration to find, taken from
 * this object's name before "Silhoutte".
 */
using UnityEngine;
using UnityEngine.UI;

public class SilhoutteController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj){
		if(obj.gameObject.tag.Equals("Player")){
			GameObject tempPopup = (GameObject)Instantiate(Resources.Load("uGUIMenus/DecorateHomePopup"));
			// For example, "lampSilhoutte" gives "lamp", shown capitalised as "Lamp".
			string decoName = gameObject.name.Remove(gameObject.name.IndexOf("Silhoutte"));
			tempPopup.transform.FindChild("Panel/lbl_congratulations").GetComponent<Text>().text = "Find \n" + decoName.Substring(0, 1).ToUpper() + decoName.Substring(1) + "\n in the \nworld to unlock";
		}
	}
}
