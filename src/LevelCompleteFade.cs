using UnityEngine;

public class LevelCompleteFade : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Alpha must start above zero, because each frame adds a share of the current alpha; from
        // 0 it would never grow.
        GetComponent<CanvasGroup>().alpha = 0.078f;
    }

    // Update is called once per frame
    void Update()
    {
        // Exponential growth at rate 2.5 per second: from 0.078 it reaches 1 in about
        // ln(1/0.078)/2.5 ≈ 1.0 s.
        if (GetComponent<CanvasGroup>().alpha < 1f)
            GetComponent<CanvasGroup>().alpha += GetComponent<CanvasGroup>().alpha * Time.deltaTime * 2.5f;

        else
        {
            Destroy(GameObject.FindWithTag("LevelComplete"));
        }
    }
}
