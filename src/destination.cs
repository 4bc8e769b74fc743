/*
 * Marks one delivery point. When the player enters its trigger, it waits a second and then swaps
 * the main camera and bike for a spawned Gx object at this spot for three seconds. After that it
 * restores them and destroys itself. Two seconds after the swap, it adds a cleared destination to
 * GameManager, resets the timer to 90 and asks whether the level is complete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class destination : MonoBehaviour
{
    private GameObject referenceCamera;
    private bool delivering;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Only an object tagged "Player" starts the delivery sequence, and only once.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("Player") && !delivering)
        {
            // Set before the coroutine starts, so later trigger contacts during the sequence are
            // ignored.
            delivering = true;
            StartCoroutine(after_animation());
        }
    }
    IEnumerator after_animation()
    {
        yield return new WaitForSeconds(1);
        prefab_intantiator();
        yield return new WaitForSeconds(2);
        GameObject.Find("ScriptManager").GetComponent<GameManager>().destination_cleared++;
        // Each delivery gives a fresh 90 seconds for the next one.
        GameObject.Find("ScriptManager").GetComponent<GameManager>().timer=90;
        GameObject.Find("ScriptManager").GetComponent<GameManager>().level_complete_checker();
  
        GameObject.Find("ScriptManager").GetComponent<GameManager>().panelfade.GetComponent<Animation>().Play();
    }
    void prefab_intantiator()
    {
        // Kept in a field so destroyer_prefab can turn it back on, since Find cannot locate it
        // while it is inactive.
        referenceCamera = GameObject.Find("Main Camera");
        referenceCamera.SetActive(false);
        GameObject.Find("ScriptManager").GetComponent<Main_Game_UI_Manager>().Bike.gameObject.SetActive(false);
        GameObject.Find("ScriptManager").GetComponent<GameManager>().pizaboy = Instantiate(GameObject.Find("ScriptManager").GetComponent<GameManager>().Gx, transform.position, transform.rotation) as GameObject;
        StartCoroutine(destroyer_prefab());
       
    }
    IEnumerator destroyer_prefab()
    {
        yield return new WaitForSeconds(3);
        Destroy(GameObject.Find("ScriptManager").GetComponent<GameManager>().pizaboy);
        referenceCamera.SetActive(true);
        GameObject.Find("ScriptManager").GetComponent<Main_Game_UI_Manager>().Bike.gameObject.SetActive(true);
        // Runs at the 4-second mark, after after_animation has already finished at 3 seconds.
        Destroy(gameObject);


    }
}
