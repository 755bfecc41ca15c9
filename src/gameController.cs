/*
 * Judges each level from bank counts that the animal controllers keep in this class's fields. Each
 * frame, once the boat is on the right and empty, the scene name picks that level's win condition.
 * A win shows levelFinished and saves the "LevelNN" flag that UIController reads to light stars
 * and unlock the next level. Update then checks the bank the boat has left for animals that cannot
 * be left together. Any such case shows levelFailed and sets gameOver.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameController : MonoBehaviour
{
    Vector3 currentTarget;

    //Variable for child scripts
    BoatController boatScr;

    //For the Canvas!
    public GameObject levelFinished;
    public GameObject startLevel;
    public GameObject levelFailed;
    public GameObject HelpPanel;

    //Level Name to play next level
    public string levelToUnlock;

    //Raycasting to find our clickable objects
    public Ray ray;
    public RaycastHit2D hit;

    //Checking condition on scene info
    Scene scene;
    bool checkIt;

    //Count of the animals on the Right
    public int lionCountRight, zebraCountRight, elephantCountRight, buffaloCountRight, grassCountRight;

    //Count of the animals on the Left
    public int lionCountLeft, zebraCountLeft, elephantCountLeft, buffaloCountLeft, grassCountLeft;

    //Count of Animals inside the boat
    public int lionCountBoat, zebraCountBoat, elephantCountBoat, buffaloCountBoat, grassCountBoat;

    //Start and game over gamestates
    public bool startGame, gameOver;

    //Flag for current level
    public int currentLevel;

    // Start is called before the first frame update
    void Start()
    {
        //First screen;
        levelFinished.SetActive(false);
        levelFailed.SetActive(false);
        // Animal controllers ignore clicks while startGame is false; it is already true here, and
        // UIController.startScreenOff sets it true again.
        startGame = true; 
        boatScr = FindObjectOfType<BoatController>();
        scene = SceneManager.GetActiveScene();
        
    }

    //Update is called once per frame
    void Update()
    {
        // The ray and hit are stored in public fields on a click only; nothing in this method
        // reads them.
        if(Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            hit = Physics2D.Raycast(ray.origin, ray.direction, Mathf.Infinity);
        }

        // Win is checked only once the boat is on the right and empty, which means everything has
        // been unloaded there, and never after a failure.
        if (boatScr.boatOnLeft == 1 && boatScr.numberInBoat == 0 && !checkIt && !gameOver)
        {
            checkIt = true;
        }
        // checkIt is cleared at the end of this block, so the test runs again every frame while
        // the boat stays on the right and empty; when met, the panel and saved flag are set again
        // each frame. Conditions use >=, so extra animals on the right still count as a win.
        if (checkIt)
        {
            // Only the branch matching the current scene name can fire; any scene with another
            // name never wins here.
            if (scene.name == "Level01" && zebraCountRight >= 2)
            {
                levelFinished.SetActive(true);
                currentLevel = 1;
                // Saving 1 under this key lets UIController.Level02 load and lights this level's
                // star the next time the selection screen starts.
                PlayerPrefs.SetInt("Level01", 1);
            }
            else if (scene.name == "Level02" && zebraCountRight >= 2 && lionCountRight >= 1)
            {
                levelFinished.SetActive(true);
                currentLevel = 2;
                PlayerPrefs.SetInt("Level02", 1);
            }
            else if (scene.name == "Level03" && buffaloCountRight >= 2 && lionCountRight >= 3)
            {
                levelFinished.SetActive(true);
                currentLevel = 3;
                PlayerPrefs.SetInt("Level03", 1);
            }
            else if (scene.name == "Level04" && lionCountRight >= 2 && zebraCountRight >= 1 && buffaloCountRight >= 2)
            {
                levelFinished.SetActive(true);
                currentLevel = 4;
                PlayerPrefs.SetInt("Level04", 1);
            }
            else if (scene.name == "Level05" && elephantCountRight >= 2 && zebraCountRight >= 2)
            {
                levelFinished.SetActive(true);
                currentLevel = 5;
                PlayerPrefs.SetInt("Level05", 1);
            }
            else if (scene.name == "Level06" && zebraCountRight >= 1 && lionCountRight >= 1 && buffaloCountRight >= 1 && grassCountRight >= 1)
            {
                levelFinished.SetActive(true);
                currentLevel = 6;
                PlayerPrefs.SetInt("Level06", 1);
            }
            else if (scene.name == "Level07" && zebraCountRight >= 1 && lionCountRight >= 1 && elephantCountRight >= 1 && grassCountRight >= 1)
            {
                levelFinished.SetActive(true);
                currentLevel = 7;
                PlayerPrefs.SetInt("Level07", 1);
            }
            else if (scene.name == "Level08" && lionCountRight >= 3 && buffaloCountRight >= 2 && grassCountRight >= 1)
            {
                levelFinished.SetActive(true);
                currentLevel = 8;
                PlayerPrefs.SetInt("Level08", 1);
            }
            else if (scene.name == "Level09" && elephantCountRight >= 1 && lionCountRight >= 2 && buffaloCountRight >= 1 && grassCountRight >= 1)
            {
                levelFinished.SetActive(true);
                currentLevel = 9;
                PlayerPrefs.SetInt("Level09", 1);
            }
            else if (scene.name == "Level10" && zebraCountRight >= 1 && lionCountRight >= 1 && buffaloCountRight >= 1 && grassCountRight >= 1 && elephantCountRight >= 1)
            {
                levelFinished.SetActive(true);
                currentLevel = 10;
                PlayerPrefs.SetInt("Level10", 1);
            }
            else if (scene.name == "Level11" && zebraCountRight >= 1 && lionCountRight >= 2 && elephantCountRight >= 1 && grassCountRight >= 1)
            {
                levelFinished.SetActive(true);
                currentLevel = 11;
                PlayerPrefs.SetInt("Level11", 1);
            }
            else if (scene.name == "Level12" && zebraCountRight >= 1 && lionCountRight >= 2 && elephantCountRight >= 2 && grassCountRight >= 1)
            {
                levelFinished.SetActive(true);
                currentLevel = 12;
                PlayerPrefs.SetInt("Level12", 1);
            }
            checkIt = false;
        }

        // Fail rules look only at the bank the boat is not at: boatOnLeft 1 means the boat is
        // right, so the left bank is checked. Animals in the boat count toward neither bank.
        // Example: 1 lion and 1 zebra on the left with the boat on the right gives 1 >= 1 with at
        // least one zebra, so the level fails; 0 lions and 1 zebra does not.
        if (lionCountLeft >= zebraCountLeft && boatScr.boatOnLeft == 1 && zebraCountLeft >= 1)
        {
            levelFailed.SetActive(true);
            // gameOver is never cleared in this class. It stops later win checks, but these fail
            // checks do not test it and keep running.
            gameOver = true;
        }
        if (lionCountRight >= zebraCountRight && boatScr.boatOnLeft == -1 && zebraCountRight >= 1)
        {
            levelFailed.SetActive(true);
            gameOver = true;
        }
        // Lions count only in a group of two or more: 2 lions with 2 buffalo fails, 1 lion with 1
        // buffalo does not.
        if (lionCountLeft >= buffaloCountLeft && boatScr.boatOnLeft == 1 && lionCountLeft >= 2 && buffaloCountLeft >= 1)
        {
            levelFailed.SetActive(true);
            gameOver = true;
        }
        if (lionCountRight >= buffaloCountRight && boatScr.boatOnLeft == -1 && lionCountRight >= 2 && buffaloCountRight >= 1)
        {
            levelFailed.SetActive(true);
            gameOver = true;
        }
        // Needs at least one grass on that bank: 1 buffalo with 1 grass fails, 0 buffalo with 1
        // grass does not. The zebra and grass checks below follow the same rule.
        if (buffaloCountLeft >= grassCountLeft && boatScr.boatOnLeft == 1 && grassCountLeft >= 1)
        {
            levelFailed.SetActive(true);
            gameOver = true;
        }
        if (buffaloCountRight >= grassCountRight && boatScr.boatOnLeft == -1 && grassCountRight >= 1)
        {
            levelFailed.SetActive(true);
            gameOver = true;
        }
        if (zebraCountLeft >= grassCountLeft && boatScr.boatOnLeft == 1 && grassCountLeft >= 1)
        {
            levelFailed.SetActive(true);
            gameOver = true;
        }
        if (zebraCountRight >= grassCountRight && boatScr.boatOnLeft == -1 && grassCountRight >= 1)
        {
            levelFailed.SetActive(true);
            gameOver = true;
        }
    }
}
