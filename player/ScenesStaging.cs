using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Dialog options, the switch buttons of the playable characters, the second character, and the
/// stage of the sample game ("Stage8"): an actor with its animations, a curtain that flips
/// through texture pages, a lamp, a prop that moves and a poster on the interface.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Option lines of the CenterText style stacked around the middle of the screen: the prefab of
    /// one line is a bar that takes the click, with its label in front on the Ignore Raycast
    /// layer. The icon of the BottomPic style takes the click of its slot.
    /// </summary>
    static void DialogOptions(DialogSystem ds)
    {
        GameObject line = new GameObject();
        line.name = "DialogLine";
        GameObject label = new GameObject();
        label.name = "DialogLineText";
        label.transform.parent = line.transform;
        Host.RegisterPrefab("Dialog/DialogLine", line);

        line.layer = uiLayer;
        line.transform.localScale = new Vector3(0, 0, 1);
        GUITexture bar = line.AddComponent<GUITexture>();
        bar.pixelInset = new Rect(-300, -18, 600, 36);
        bar.texture = Blank(600, 36);
        GUI_Dialog_Functions functions = line.AddComponent<GUI_Dialog_Functions>();

        label.layer = 2;
        GUIText text = label.AddComponent<GUIText>();
        text.text = "";
        text.fontSize = 20;
        label.AddComponent<GUI_ScaleText>();
        functions.text = text;

        ds.style = DialogSystem.Style.CenterText;
        ds.preSlotText = line;
        ds.centerStyleCenter = new Vector3(0.5f, 0.55f, 0);
        ds.centerStyleOffset = new Vector3(0, -0.08f, 0);
        ds.preIconInv.AddComponent<GUI_Dialog_Functions>();
    }

    /// <summary>
    /// One switch button for each playable character in the inventory bar, named by its
    /// screenplay row, just above the bar's right end, clear of the interface buttons beneath: the
    /// button that switches to character i is btnPlayers[i], and setSwitchButton(i) shows it.
    /// </summary>
    static void SwitchButtons(GameObject panelInventory, Inventory inventory)
    {
        string[] rows = new string[] { "SwitchToHero8", "SwitchToSidekick8" };
        inventory.btnPlayers = new GameObject[rows.Length];
        inventory.btnPlayersSide = new GameObject[rows.Length];
        inventory.btnPlayersVisible = new bool[rows.Length];
        for (int i = 0; i < rows.Length; i++)
        {
            GameObject button = GuiTexture(rows[i], 0.9f, 0.14f, new Rect(-64, 0, 64, 64), panelInventory, false);
            button.transform.position = new Vector3(0.9f, 0.14f, 3);
            button.AddComponent<GUI_Button_Functions>();
            GameObject side = GuiTexture("!" + rows[i], 0.95f, 0.5f, new Rect(-64, -32, 64, 64), panelInventory, false);
            side.AddComponent<GUI_Button_Functions>();
            inventory.btnPlayers[i] = button;
            inventory.btnPlayersSide[i] = side;
            inventory.btnPlayersVisible[i] = true;
        }
    }

    /// <summary>
    /// The second playable character "PlayerCharacters/Sidekick", built as the hero is; the
    /// actor's clips "CharacterAnimations/Actor/Actor@CLIP"; and "Prefabs/Trophy8" for createObj.
    /// </summary>
    static void RegisterStagingPrefabs()
    {
        GameObject sidekick = new GameObject();
        sidekick.name = "Sidekick";
        Host.RegisterPrefab("PlayerCharacters/Sidekick", sidekick);
        sidekick.AddComponent<BoxCollider>();
        sidekick.AddComponent<MeshRenderer>();
        sidekick.AddComponent<AudioSource>();
        Animation anim = sidekick.AddComponent<Animation>();
        foreach (string clip in new string[] { "Idle00", "Walk", "Run", "Interact_m_01" })
        {
            anim.AddClip(Clip(clip, 1f), clip);
        }
        NavMeshAgent agent = sidekick.AddComponent<NavMeshAgent>();
        agent.speed = 3.5f;
        WalkSoundPlayer walkSound = sidekick.AddComponent<WalkSoundPlayer>();
        walkSound.isActive = false;
        SetCharacterAnimations sca = sidekick.AddComponent<SetCharacterAnimations>();
        sca.idleAnimation = "Idle00";
        PlayerMovement pm = sidekick.AddComponent<PlayerMovement>();
        pm.navAgent = agent;

        foreach (string clip in new string[] { "Bow", "Wave", "Rest" })
        {
            GameObject file = new GameObject();
            file.name = "Actor@" + clip;
            Host.RegisterPrefab("CharacterAnimations/Actor/Actor@" + clip, file);
            file.AddComponent<Animation>().AddClip(Clip(clip, clip == "Bow" ? 1.5f : 1f), clip);
        }

        GameObject trophy = new GameObject();
        trophy.name = "Trophy8";
        Host.RegisterPrefab("Prefabs/Trophy8", trophy);
        trophy.transform.position = new Vector3(0, 1, 2);
        trophy.AddComponent<BoxCollider>();
        trophy.AddComponent<MeshRenderer>();
    }

    /// <summary>
    /// The stage: the actor walks and plays its clips, the curtain has four pages shown for a
    /// quarter second each, the lamp a light, the prop can be moved, and the poster is drawn on
    /// the interface.
    /// </summary>
    static void BuildStage()
    {
        GameObject actor = Built("Actor8");
        Animation anim = actor.AddComponent<Animation>();
        foreach (string clip in new string[] { "Idle00", "Walk", "Run" })
        {
            anim.AddClip(Clip(clip, 1f), clip);
        }
        NavMeshAgent agent = actor.AddComponent<NavMeshAgent>();
        agent.speed = 3.5f;
        SetCharacterAnimations sca = actor.AddComponent<SetCharacterAnimations>();
        sca.aniDirectory = "Actor";
        sca.idleAnimation = "Idle00";
        actor.AddComponent<PlayerMovement>().navAgent = agent;

        TexturePageAnimation pages = Built("Curtain8").AddComponent<TexturePageAnimation>();
        pages.pages = new Texture[] { Blank(64, 64), Blank(64, 64), Blank(64, 64), Blank(64, 64) };
        pages.framesPerSecond = 4;

        Built("Lamp8").AddComponent<Light>();
        Built("Prop8").AddComponent<MoveObj2>();

        GameObject poster = Built("Poster8");
        poster.layer = uiLayer;
        poster.transform.position = new Vector3(0.1f, 0.8f, 1);
        poster.transform.localScale = new Vector3(0, 0, 1);
        GUITexture t = poster.AddComponent<GUITexture>();
        t.pixelInset = new Rect(0, 0, 64, 96);
        t.texture = Blank(64, 96);
    }
}
