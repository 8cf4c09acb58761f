/*
 * Keeps only the child whose index equals the current level visible, hiding every other child at
 * start and hiding that one too after twenty seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JumpBaseObjectsController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // If the level is at or beyond childCount, no child matches and all are hidden at
            // once.
            if (i != UserPrefs.currentLevel)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                StartCoroutine(DisableCurrentObj(transform.GetChild(i).gameObject));
                
            }
        }
    }

    IEnumerator DisableCurrentObj(GameObject currObj)
    {
        yield return new WaitForSeconds(20f);
        currObj.SetActive(false);
    }

    void Update()
    {
        
    }
}
