/*
 * Sets up the play scene for the selected character. Start reads the current character id from
 * DataScript, skins every skill button and the head icon with that character's sprites, and gives
 * the skill buttons that character's cooldowns. It then enables the background generator, camera
 * and item buttons, and outside test mode both spawners and the character object. Scripts left
 * disabled in the scene get their Start only when enabled here, so their setup waits for this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour {
    // for test
    public bool isTestMode;
    public static UIController instance;
    // btn1 left
    public Image[] spriteBtn1Left;
    public Image[] spriteBtn1Right;
    public Image[] spriteBtn2Left;
    public Image[] spriteBtn2Right;
    public Image[] spriteBtnCenter;
    public Image characterHeadIcon;
    public SkillCenterButton skillCenterButtonScript;
    public Skill1Button[] skill1ButtonScript;
    public Skill2Button[] skill2ButtonScript;
    public Sprite[] spriteBtn1LeftForCharacter;
    public Sprite[] spriteBtn1RightForCharacter;
    public Sprite[] spriteBtn2LeftForCharacter;
    public Sprite[] spriteBtn2RightForCharacter;
    public Sprite[] spriteBtnCenterForCharacter;
    public Sprite[] spriteHeadIconForCharacter;
    public GameObject[] characters;
    // object
    public Spawner spawner;
    public BossSpawner bossSPawner;
    public GeneratorBackgroundScript generatorBackgroundScript;
    public CameraScript cameraScript;
    public Btn_ManaItem btnMana;
    public Btn_HealthItem btnHealth;
    public int testCharId;
    //skill cooldown
    public SkillCenterInfo skillCenterInfo;
    public Skill1Info skill1Info;
    public Skill2Info skill2Info;
    // Use this for initialization
    void Start()
    {
        // Assigned in Start, not Awake, so instance stays null until this Start runs.
        instance = this;
        int currentId = DataScript.Instance.GetCurrentId();
        SetSpriteForUI(currentId);
        generatorBackgroundScript.enabled = true;
        cameraScript.enabled = true;
        if (isTestMode)
        {
        }
        else
        {
            spawner.enabled = true;
            bossSPawner.enabled = true;
            // characters and every sprite array are indexed by the character id and need an entry
            // for each id.
            characters[currentId].SetActive(true);
        }
        skillCenterInfo = new SkillCenterInfo();
        skill1Info = new Skill1Info();
        skill2Info = new Skill2Info();
        skillCenterButtonScript.coolTimeMax = skillCenterInfo.GetTime(currentId);
        // Every copy of a Skill1Button or Skill2Button gets the same cooldown for the character.
        foreach (Skill1Button script in skill1ButtonScript)
        {
            script.coolTimeMax = skill1Info.GetTime(currentId);
        }
        foreach (Skill2Button script in skill2ButtonScript)
        {
            script.coolTimeMax = skill2Info.GetTime(currentId);
        }
        btnMana.enabled = true;
        btnHealth.enabled = true;

    }

    //FOR TEST
    void Update()
    {
        // E enables spawning, background and camera, which test mode leaves off in Start; it does
        // not enable BossSpawner or the character.
        if (Input.GetKeyDown(KeyCode.E))
        {
            spawner.enabled = true;
            generatorBackgroundScript.enabled = true;
            cameraScript.enabled = true;
        }
    }

    /// <summary>
    /// Every image in a group gets the same sprite, e.g. id 2 sets every first-skill left button to
    /// spriteBtn1LeftForCharacter[2].
    /// </summary>
    public void SetSpriteForUI(int characterId)
    {
        foreach (Image l1Left in spriteBtn1Left)
        {
            l1Left.sprite = spriteBtn1LeftForCharacter[characterId];
        }
        foreach (Image l1Right in spriteBtn1Right)
        {
            l1Right.sprite = spriteBtn1RightForCharacter[characterId];
        }
        foreach (Image l2Left in spriteBtn2Left)
        {
            l2Left.sprite = spriteBtn2LeftForCharacter[characterId];
        }
        foreach (Image l2Right in spriteBtn2Right)
        {
            l2Right.sprite = spriteBtn2RightForCharacter[characterId];
        }
        foreach (Image center in spriteBtnCenter)
        {
            center.sprite = spriteBtnCenterForCharacter[characterId];
        }
        characterHeadIcon.sprite = spriteHeadIconForCharacter[characterId];
    }

}
