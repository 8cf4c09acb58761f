/*
 * Keeps a main-menu mermaid still for six seconds, then switches its animator to swimming and
 * enables its movement and rotation components.
 */
using UnityEngine;
using System.Collections;

public class MainMenuMermaidController : MonoBehaviour
{

    RotateBehaviour rotateBehaviour;
    // Use this for initialization
    void Start()
    {
        // Scheduling first is harmless: StartSwimming fires six seconds later, well after the
        // lines below disable both components.
        Invoke("StartSwimming", 6f);
        rotateBehaviour = GetComponent<RotateBehaviour>();
        GetComponent<TranslateObject>().enabled = false;
        GetComponent<RotateBehaviour>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void StartSwimming()
    {
        GetComponent<Animator>().SetBool("IsSwim", true);
        GetComponent<TranslateObject>().enabled = true;
        rotateBehaviour.enabled = true;
    }

    IEnumerator rotate()
    {


        while (true)
        {
            rotateBehaviour.RotationAmount.y = 30f;
            yield return null;
        }
    }
}
