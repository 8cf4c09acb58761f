using UnityEngine;

public class PlayerTextureHandler : MonoBehaviour
{
    public Material[] material;

    // Use this for initialization
    void Start()
    {
        setTexture();
    }
    /// <summary>
    /// Used for assigning the player texture according to the user preferences
    /// </summary>
    public void setTexture()
    {
        SkinnedMeshRenderer meshRenderer = GetComponent<SkinnedMeshRenderer>();
        // playerID must be a valid index into material, or this throws.
        meshRenderer.material = material[UserPrefs.playerID];


    }
}
