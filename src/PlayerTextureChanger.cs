/*
 * Puts the body and hair materials at the saved player index on every menu player renderer, at
 * Start and on each TextureChange call; the index must fit both arrays.
 */
using UnityEngine;

public class PlayerTextureChanger : MonoBehaviour
{
    private Material[] playerMaterials;
    public Material[] body_materials;
    public Material[] hair_materials;

    private int index;

    public SkinnedMeshRenderer[] menu_player_renderer;

    // Use this for initialization
    void Start ()
    {
        index = UserPrefs.currentPlayer;
		TextureChange (index);
    }

	public void TextureChange(int index){
		foreach (SkinnedMeshRenderer r in menu_player_renderer)
			r.materials = new Material[] { body_materials[index], hair_materials[index] };
	}
}
