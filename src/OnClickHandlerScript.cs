/*
 * Passes each UI click, with its object, to a SubMenusListener.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnClickHandlerScript : MonoBehaviour {

	SubMenusListener sml = new SubMenusListener();

	public void OnClick(GameObject obj){

		sml.myOnClick (obj);

	}

}
