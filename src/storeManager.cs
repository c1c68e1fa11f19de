/*
 * Lets the player browse five planes by gliding this object between fixed positions and shows
 * whether the plane at the current index is unlocked. LastButton and NextButton change
 * currentPlaneNo, start the move and refresh the UI. Update then moves the object toward
 * position[currentPlaneNo] until it arrives. updateInfo reads the unlock flag from PlayerPrefs and
 * shows either the requirement text or the take button. takeButton stores the chosen index under
 * "plane".
 */
using UnityEngine;
using UnityEngine.UI;

public class storeManager : MonoBehaviour
{
    /// <summary>
    /// currentPlaneNo indexes this array, so its length of five sets the valid index range 0 to 4.
    /// </summary>
    private Vector3[] position = new Vector3[] { new Vector3(0f, 0f, -10f),
        new Vector3(6.8f, 0f, -10f),
        new Vector3(14f, 0f, -10f),
        new Vector3(20.72f, 0f, -10f),
        new Vector3(29.33f, 0f, -10f)
    };
    /// <summary>
    /// PlayerPrefs key per plane index whose value 1 means unlocked; needs an entry for every
    /// position.
    /// </summary>
    public string[] NumToString;
    public int currentPlaneNo;
    public Text takeBottonText;
    public Vector3 speed;
    public GameObject None;
    public GameObject TakeButton;
    public GameObject takeButtonText;
    private Vector3 zero = new Vector3(0f, 0f, 0f);
    private Rigidbody2D rig;
    private bool isMoving = false;

    // Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
        PlayerPrefs.SetInt("origin", 1);
        updateInfo();
    }

    // Update is called once per frame
    void Update()
    {
        if (isMoving)
        {
            // speed.x is the distance per second; Time.deltaTime keeps the glide frame-rate
            // independent.
            transform.position = Vector3.MoveTowards(transform.position, position[currentPlaneNo], speed.x * Time.deltaTime);
        }
        // Exact equality is reached because MoveTowards returns the target itself once it is
        // within one step.
        if (transform.position == position[currentPlaneNo] && isMoving)
        {
            rig.velocity = zero;
            isMoving = false;
        }
    }
    public void LastButton()
    {
        if (currentPlaneNo == 0)
            return;

        currentPlaneNo--;
        isMoving = true;
        updateInfo();

    }

    public void NextButton()
    {
        // Stops at the last index (4), as LastButton stops at 0.
        if (currentPlaneNo == position.Length - 1)
            return;
        currentPlaneNo++;
        isMoving = true;
        updateInfo();
    }
    public void takeButton()
    {
        PlayerPrefs.SetInt("plane", currentPlaneNo);
        takeBottonText.text = "已装备";
    }
    public void updateInfo()
    {
        // GetInt returns 0 for a key never set, so an unrecorded plane counts as locked.
        if(PlayerPrefs.GetInt(NumToString[currentPlaneNo])!=1){
            None.SetActive(true); TakeButton.SetActive(false);
            switch(currentPlaneNo){
                case 1:
                    None.GetComponent<Text>().text = "任意模式最高分达到2000一次\n<color=red>0/1</color>\n<color=blue>好的武器只配强者拥有！...好吧...谁说2000分就是强者了。</color>";
                break;
                case 2:
                    
                    None.GetComponent<Text>().text = "任意模式进入世界榜前三名一次\n<color=red>0/1</color>\n<color=blue>荣耀的象征！（其实是开发者也很穷，没啥送你的...）\n(ಡωಡ)</color>";
                    
                break;
                case 3:
                    // Unlike the other cases, this text shows live progress counters read from
                    // "duty3_1" and "duty3_2".
                    None.GetComponent<Text>().text = "完成3次运输模式和2次躲避模式(分数需大于400)\n<color=red>"+PlayerPrefs.GetInt("duty3_1")+"/3\n"+PlayerPrefs.GetInt("duty3_2")+"/2</color>\n<color=blue>悄悄告诉你，这是新年限定哦！~</color>";
                break;
                case 4:
                    None.GetComponent<Text>().text = "任意模式进入世界榜前十名一次\n<color=red>0/1</color>\n<color=blue>前十名有什么难的呢，对吧。哈哈哈...</color>";
                break;
            }
            
        }else{
            None.SetActive(false);TakeButton.SetActive(true);
            // Shows the equipped label only when the saved "plane" index matches the one on
            // screen.
            if(PlayerPrefs.GetInt("plane")!=currentPlaneNo)
                takeBottonText.text = "装备";
            else 
                takeBottonText.text = "已装备";
        }
    }
}
