using UnityEngine;
using UnityEngine.UI;

public class LoadingController : MonoBehaviour
{
    public Image foregroundImage;
    public Text loadingText;

    // Use this for initialization
    void Start()
    {
        foregroundImage.fillAmount = 0f;
        loadingText.text = "0%";
    }

    // Update is called once per frame
    void Update()
    {
        // Progress comes straight from the scene load operation; fill and percent text both follow
        // it each frame.
        foregroundImage.fillAmount = MenuManager.Instance.async.progress;
        loadingText.text = (int)(MenuManager.Instance.async.progress * 100f) + "%";
    }
}
