using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game scene in the background and shows it about two seconds after loading reports
/// ready.
/// </summary>
public class LoadingSceneScript : MonoBehaviour {

	// Use this for initialization
    public Text m_text; //display text 

    float counter;
    bool canCount;

    AsyncOperation asyncOperation;
    void Start () {
     

        StartCoroutine(LoadYourAsyncScene());


        

    
    }
        
    IEnumerator LoadYourAsyncScene()
    {

        // The Application loads the Scene in the background as the current Scene runs.
        yield return null;
        asyncOperation = SceneManager.LoadSceneAsync("mainGame2");
        // Scene will not active until ready -> WAIT
         asyncOperation.allowSceneActivation = false;


        Debug.Log("Pro :" + asyncOperation.progress);

        while (!asyncOperation.isDone)
        {
            
            m_text.text = "Loading progress: " + (asyncOperation.progress * 100) +"%";
            // Check if the load has finished
            if (asyncOperation.progress >= 0.9f)
            {
                //Change the Text to show the Scene is ready
                m_text.text = "LOADING DONE";

                canCount = true;
                
            }
            yield return null;
        }
    }

	// Update is called once per frame
	void Update () {
	
		if(canCount == true)
        {
            counter += Time.deltaTime;

            // Update adds the two-second hold after progress first reaches 0.9, then releases the
            // scene.
            if(counter >= 2)
            {
                canCount = false;
                asyncOperation.allowSceneActivation = true;
            }
        }

    }
}
