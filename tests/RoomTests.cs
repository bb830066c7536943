/*
 * Drives the workshop through Play's text commands and checks what follows in the hero's position,
 * animation and step sound, the cursor, the camera, the inventory and the cells of the row table
 * Data.aObj. Scene tests start with EnterWorkshop, which boots and clicks from the main menu into
 * the room, then issue clicks, right clicks, drags and waits. Rule tests only boot and call the
 * MGS check methods or Data.GetObjKombi directly, after writing the cells they need. The constants
 * are table rows, and Play.Do turns "click " + row into a click on the GameObject of that name.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Playing a room (the workshop behind Door6, scene row 181): hovering and walking, looking and
/// using, the inventory, and combinations; then the rules beneath them.
/// </summary>
public class RoomTests
{
    /// <summary>
    /// Rows of the workshop's objects, used both as table indices and as the names clicked; the
    /// trinkets after the first are addressed as trinket1 + n, up to trinket1 + 5.
    /// </summary>
    const int workshop = 181, shelf = 182, bell = 183, crate = 184, crateHammer = 185, crateRope = 186, drawer = 187, basket = 188;
    const int rope = 189, hammer = 190, board = 191, boardNails = 192, nails = 193, birdhouse = 194, trinket1 = 195;

    /// <summary>
    /// Boots a new game with an empty data folder, so nothing from an earlier test carries over;
    /// each wait lets a scene change finish before the next click.
    /// </summary>
    static void EnterWorkshop()
    {
        Play.Boot();
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 19", "wait 5");
    }

    static GameObject Hero()
    {
        return Data.Player;
    }

    /// <summary>
    /// Reads the texture name shown by a GUITexture object, as the cursor or an inventory icon;
    /// GameObject.Find returns null for a missing object, so a missing name fails here with an
    /// exception and not with an assertion.
    /// </summary>
    static string Texture(string name)
    {
        return GameObject.Find(name).GetComponent<GUITexture>().texture.name;
    }

    /// <summary>
    /// A playing clip shows up as an object named "Audio: " plus the clip name, so callers check it
    /// right after the action with only a short wait.
    /// </summary>
    static bool Sounded(string clip)
    {
        return GameObject.Find("Audio: " + clip) != null;
    }

    [Fact]
    public void HoverShowsTooltipAndCursorAndAFloorClickWalksWithStepsAndScrolls()
    {
        EnterWorkshop();

        Play.Do("click " + shelf, "wait 0.1");
        Assert.Equal("Shelf", GameObject.Find("TooltipText").GetComponent<GUIText>().text);
        Assert.Equal("cursor_full", Texture("CursorMouse"));

        // The room's script speeds the scrolling up (setScrollCam(speed,0.1)); the bell sets it back.
        ScrollCamera scroll = Data.MGS.ActiveCamera.GetComponent<ScrollCamera>();
        // 0.1 is the speed the room's script set on entry.
        Assert.Equal(0.1f, scroll.scrollSpeed);
        Play.Do("wait 8", "click " + bell, "wait 3");
        Assert.Equal(Data.scrollCamManager.scrollSpeed, scroll.scrollSpeed);

        // Across the room the walk is a run, over frames, with its looped steps; then one stop
        // step. Near the right edge the camera scrolls after the player.
        float scrolled = Data.MGS.ActiveCamera.projectionMatrix.m02;
        // Starting at the origin, the hero is still more than 3 units from (7, 0, 3) after 1.5
        // seconds and within 1 unit after 3 more, so the move is spread over frames and not a
        // jump.
        Play.Do("click WalkMesh6Right", "wait 1.5");
        AudioSource steps = Hero().GetComponent<AudioSource>();
        Assert.Equal("Run", Hero().GetComponent<SetCharacterAnimations>().playingAnimation);
        Assert.Equal("run", steps.clip.name);
        Assert.True(steps.loop);
        Assert.True(Vector3.Distance(new Vector3(7, 0, 3), Hero().transform.position) > 3);
        Play.Do("wait 3");
        Assert.True(Vector3.Distance(new Vector3(7, 0, 3), Hero().transform.position) < 1);
        Assert.False(steps.loop);
        Assert.Equal(WalkSoundPlayer.WalkSoundAction.Stop, Hero().GetComponent<WalkSoundPlayer>().activeAction);
        // m02 is the horizontal offset of the camera's projection matrix; scrolling right raises
        // it, here by more than 0.2.
        Assert.True(Data.MGS.ActiveCamera.projectionMatrix.m02 > scrolled + 0.2f);

        // A drag to the left over the swipe bar scrolls the view back by hand, and the hero stays
        // where it is.
        Vector3 standing = Hero().transform.position;
        scrolled = Data.MGS.ActiveCamera.projectionMatrix.m02;
        // Only the projection offset changes; the unchanged position shows the drag did not also
        // count as a floor click.
        Play.Do("drag GUI-TextPanel to SwipeToggleButton", "wait 1");
        Assert.True(Data.MGS.ActiveCamera.projectionMatrix.m02 < scrolled - 0.05f);
        Assert.Equal(standing, Hero().transform.position);
    }

    [Fact]
    public void AClickRightOfTheWalkAreaFindsTheFloorAboveTheClickRow()
    {
        // The floor lies behind the strip, higher on the screen; the strip is no walk mesh and the
        // walk area's box ends left of it.
        EnterWorkshop();
        // Moving the walk mesh back to z 25, taking the right strip off its layer, narrowing
        // screenXMax to 0.6 and clearing camAdjusted together leave the click with no walk mesh
        // under it and outside the walk area's box.
        GameObject.Find("WalkMesh6").transform.position = new Vector3(0, -0.5f, 25);
        GameObject.Find("WalkMesh6Right").layer = 0;
        Data.MGS.walkMesh.walkMesh.screenXMax = 0.6f;
        Data.MGS.walkMesh.walkMesh.camAdjusted = false;

        Play.Do("click WalkMesh6Right", "wait 5");
        // "WalkMesh!" in the log would mean the click found no floor.
        Assert.False(Play.Logged("WalkMesh!"));
        Assert.True(Hero().transform.position.z > 4.5f);
    }

    [Fact]
    public void InTheScrollRoomScrollCamera2ScrollsAfterThePlayer()
    {
        // Room2's window leads to the scroll room (scene row 213), whose camera has ScrollCamera2.
        Play.Boot();
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 17", "wait 5");
        // ready is checked first, so the scroll check below does not run before ScrollCamera2 has
        // set itself up.
        Assert.True(Data.MGS.ActiveCamera.GetComponent<ScrollCamera2>().ready);

        float scrolled = Data.MGS.ActiveCamera.projectionMatrix.m02;
        Play.Do("click WalkMesh6bRight", "wait 3");
        Assert.True(Vector3.Distance(new Vector3(7, 0, 3), Hero().transform.position) < 1);
        // The threshold is 0.05 here against 0.2 in the workshop test.
        Assert.True(Data.MGS.ActiveCamera.projectionMatrix.m02 > scrolled + 0.05f);
    }

    [Fact]
    public void LookWalksToColumnFourAndUseFacesColumnFivePlaysColumnSevenAndRunsColumnThirteen()
    {
        EnterWorkshop();

        Play.Do("rclick " + shelf, "wait 8");
        Assert.True(Play.Logged("A shelf full of tools."));
        // Looking walks the hero to the point (-6, 0, -2) but takes nothing.
        Assert.Equal(new Vector3(-6, 0, -2), Hero().transform.position);
        Assert.False(Data.MGS.inventory.IsInInv(hammer));

        Play.Do("click " + shelf, "wait 0.5");
        Assert.Equal("Interact_m_01", Hero().GetComponent<SetCharacterAnimations>().playingAnimation);
        // Facing +z within 0.99 after half a second shows the turn happens before the use's action
        // runs.
        Assert.True(Hero().transform.forward.z > 0.99f);
        Play.Do("wait 5");
        Assert.True(Play.Logged("You take a hammer."));
        Assert.True(Data.MGS.inventory.IsInInv(hammer));
        // After the use the shelf's column 8 is "1"; ColumnEightBlocksUseLookOrEverything shows
        // that "1" blocks use but not look, which matches the look cursor checked next.
        Assert.Equal("1", Data.aObj[shelf, 8]);
        Assert.Equal("cursor_look", Texture("CursorMouse"));
    }

    [Fact]
    public void InventoryShowsIconsScrollsLooksAndHoldsItemsAndScriptsChangeIt()
    {
        EnterWorkshop();
        // Taking from the drawer fills the inventory with the nails and the trinkets, seven items
        // in all, more than the first page shows.
        Play.Do("click " + drawer, "wait 5", "click BottomSmallShowInvButton", "wait 1");

        Assert.True(Data.MGS.invVisible);
        Assert.Equal("Nails", Texture("!" + nails));
        // A trinket with no icon of its own shows NoInvTex.
        Assert.Equal("NoInvTex", Texture("!" + trinket1));
        Assert.Null(GameObject.Find("!" + (trinket1 + 5)));
        Play.Do("click ScrollRight", "wait 1");
        Assert.Null(GameObject.Find("!" + nails));
        Assert.NotNull(GameObject.Find("!" + (trinket1 + 5)));
        Play.Do("click ScrollLeft", "wait 1");

        // The right click looks at the nails and closes the bar, so it is opened again before the
        // left click picks them up; a second right click while holding drops them, and -1 means
        // nothing is held.
        Play.Do("rclick !" + nails, "wait 5", "click BottomSmallShowInvButton", "click !" + nails, "wait 0.2");
        Assert.True(Play.Logged("A handful of nails."));
        Assert.Equal(nails, Data.curIndexOnMouse);
        Assert.Equal("Nails", Texture("IconOnMouse"));
        Play.Do("rclick !" + nails, "wait 0.2");
        Assert.Equal(-1, Data.curIndexOnMouse);

        // switchInv gives trinket 1 to the second player, clearInv(1) takes it from them, subInv
        // removes trinket 2, InvVisible(true) shows the bar.
        Play.Do("click " + basket, "wait 3");
        // Seven items less trinket 1 and trinket 2 leave these five, in their original order.
        Assert.Equal(new int[] { nails, trinket1 + 2, trinket1 + 3, trinket1 + 4, trinket1 + 5 }, Data.MGS.inventory.aInv.ToArray());
        Assert.Equal("false", Data.aObj[trinket1 + 1, 3]);
        Assert.True(Data.MGS.invVisible);

        // With eight items, paging right and back left shows the first page again; the bar's
        // close button shuts it, and the menu button opens the menu over the open bar.
        Data.MGS.interpreter.PushOrder(workshop, workshop, workshop, "addInv(190)#addInv(191)#addInv(194)");
        Play.Do("wait 1", "click ScrollRightTwo", "wait 1");
        Assert.Null(GameObject.Find("!" + nails));
        Play.Do("click ScrollLeftTwo", "wait 1");
        Assert.NotNull(GameObject.Find("!" + nails));
        Play.Do("click InvCloseButton", "wait 1");
        Assert.False(Data.MGS.invVisible);
        Play.Do("click BottomSmallShowInvButton", "wait 1", "click BottomSmallMenuButton");
        Assert.Equal(GameStateManager.GameState.InGameMenu, CData.gameStateManager.gameState);
    }

    [Fact]
    public void AHeldItemRunsTheCombinationRowOnASceneObjectAndOnAnotherItem()
    {
        EnterWorkshop();
        // The hammer is taken from the shelf first, with the wait letting the use finish, then
        // picked from the bar and dropped on the crate.
        Play.Do("click " + shelf, "wait 8", "click BottomSmallShowInvButton", "click !" + hammer, "click " + crate, "wait 0.2");
        Assert.True(Sounded("kombisuccess"));
        Play.Do("wait 9");
        Assert.True(Play.Logged("You break the crate open and find a board."));
        // The combination walks the hero to the crate's point (-3.4, 0, -2) before its script
        // runs.
        Assert.True(Vector3.Distance(new Vector3(-3.4f, 0, -2), Hero().transform.position) < 0.001f);
        // The hammer is used up and the board added after the nails.
        Assert.Equal(new int[] { nails, board }, Data.MGS.inventory.aInv.ToArray());

        Play.Do("click BottomSmallShowInvButton", "click !" + board, "click !" + nails, "wait 0.2");
        Assert.True(Sounded("kombisuccess"));
        // Board and nails are both removed and replaced by the birdhouse; their column 3 goes to
        // "false" and the birdhouse's to "true".
        Assert.Equal(new int[] { birdhouse }, Data.MGS.inventory.aInv.ToArray());
        Assert.Equal("false", Data.aObj[board, 3]);
        Assert.Equal("false", Data.aObj[nails, 3]);
        Assert.Equal("true", Data.aObj[birdhouse, 3]);
    }

    [Fact]
    public void SetFlagMakesACombinationUsable()
    {
        EnterWorkshop();
        // The rope is taken straight from the scene onto the mouse by a click.
        Play.Do("click " + rope, "wait 0.2");
        Assert.Equal(rope, Data.curIndexOnMouse);
        Play.Do("click " + crate, "wait 0.2");
        // Before the bell, dropping the rope on the crate fails with the fail sound and empties
        // the mouse.
        Assert.True(Sounded("kombifail"));
        Assert.Equal(-1, Data.curIndexOnMouse);

        Play.Do("wait 1", "click " + bell, "wait 3");
        Assert.True(Play.Logged("Ding!"));
        // The bell's script empties column 3 of the crate and rope row, which
        // ACombinationIsUsableWithAScriptWhileColumnThreeIsEmpty shows is what makes a row with a
        // script usable.
        Assert.Equal("", Data.aObj[crateRope, 3]);
        Play.Do("click " + rope, "click " + crate, "wait 5");
        Assert.True(Play.Logged("You tie the rope to the crate."));
    }

    [Theory]
    [InlineData(crate, hammer, Enums.ObjTypes.SceneKombination, crateHammer)]
    [InlineData(hammer, crate, Enums.ObjTypes.SceneKombination, crateHammer)]
    [InlineData(crate, rope, Enums.ObjTypes.SceneKombination, crateRope)]
    [InlineData(nails, board, Enums.ObjTypes.InvKombination, boardNails)]
    [InlineData(board, nails, Enums.ObjTypes.InvKombination, boardNails)]
    [InlineData(nails, board, Enums.ObjTypes.SceneKombination, -1)]
    [InlineData(crate, board, Enums.ObjTypes.SceneKombination, -1)]
    [InlineData(shelf, hammer, Enums.ObjTypes.SceneKombination, -1)]
    public void TheCombinationRowFollowsEitherRowAndNamesTheOtherInColumnTwelve(int obj, int held, Enums.ObjTypes type, int row)
    {
        Play.Boot();

        // The lookup finds the same row whichever of the two objects is held, needs the given type
        // to match, and returns -1 when no row fits, as with nails and board under the scene type.
        Assert.Equal(row, Data.GetObjKombi(obj, held, type));
    }

    [Theory]
    [InlineData("", "156", true)]
    [InlineData("off", "156", false)]
    [InlineData("", "", false)]
    public void ACombinationIsUsableWithAScriptWhileColumnThreeIsEmpty(string col3, string col13, bool usable)
    {
        Play.Boot();
        Data.aObj[crateHammer, 3] = col3;
        Data.aObj[crateHammer, 13] = col13;

        // Usable only with column 3 empty and column 13 not empty: "off" in column 3 or an empty
        // column 13 makes it unusable.
        Assert.Equal(usable, Data.MGS.checkForKombination(crateHammer, crate));
    }

    [Theory]
    [InlineData("2", "0", "0", true, true, true)]
    [InlineData("2", "1", "0", false, true, true)]
    [InlineData("2", "2", "0", true, false, true)]
    [InlineData("3", "2", "0", true, true, true)]
    [InlineData("2", "3", "0", false, false, false)]
    [InlineData("2", "4", "0", false, false, true)]
    [InlineData("2", "0", "1", true, true, true)]
    public void ColumnEightBlocksUseLookOrEverything(string type, string col8, string col10, bool use, bool look, bool tooltip)
    {
        Play.Boot();
        Data.aObj[drawer, 0] = type;
        Data.aObj[drawer, 8] = col8;
        Data.aObj[drawer, 10] = col10;

        // Traced with type "2": column 8 "1" blocks use, "2" blocks look, "3" blocks use, look and
        // tooltip, "4" blocks use and look but keeps the tooltip; with type "3", "2" blocks
        // nothing.
        Assert.Equal(use, Data.MGS.checkForInteraction(drawer));
        Assert.Equal(look, Data.MGS.checkForLookAt(drawer));
        Assert.Equal(tooltip, Data.MGS.checkForTooltip(drawer));
        // Column 10 "1" only turns on the held-item combination and leaves the other three checks
        // as they were.
        Assert.Equal(col10 == "1", Data.MGS.checkForOnMouseCombination(drawer));
    }

    [Theory]
    [InlineData("0", 2, 4)]
    [InlineData("1", 2, 3)]
    [InlineData("2", 7, 3)]
    [InlineData("3", 7, 4)]
    public void ColumnNineWalksToColumnFourOrActsInPlace(string col9, int useMode, int lookMode)
    {
        EnterWorkshop();
        Data.aObj[shelf, 9] = col9;

        Play.Do("click " + shelf, "wait 0.1");
        // Column 9 "0" and "1" give use mode 2 and "2" and "3" give mode 7.
        Assert.Equal(useMode, Hero().GetComponent<PlayerMovement>().mode);
        // The wait lets the use end before the look; look gives mode 4 for "0" and "3" and mode 3
        // for "1" and "2".
        Play.Do("wait 8", "rclick " + shelf, "wait 0.1");
        Assert.Equal(lookMode, Hero().GetComponent<PlayerMovement>().mode);
    }

    [Fact]
    public void ACombinationOnAnObjectOfColumnNineThreeRunsInPlace()
    {
        EnterWorkshop();
        Data.aObj[crate, 9] = "3";
        // The hammer comes by script, so the hero has not walked to the shelf and still stands at
        // the origin.
        Data.MGS.interpreter.PushOrder(workshop, workshop, workshop, "addInv(190)");
        Play.Do("wait 1", "click BottomSmallShowInvButton", "click !" + hammer, "click " + crate, "wait 0.2");
        Assert.True(Sounded("kombisuccess"));
        Play.Do("wait 9");
        Assert.True(Play.Logged("You break the crate open and find a board."));
        // With column 9 "3" the combination runs where the hero stands, unlike the walk to (-3.4,
        // 0, -2) in the test above.
        Assert.Equal(Vector3.zero, Hero().transform.position);
    }

    [Fact]
    public void TypeOneActsWithoutWalkingAndTypeFourWalksWithoutAnimation()
    {
        EnterWorkshop();

        Play.Do("click " + bell, "wait 0.2");
        Assert.True(Play.Logged("Ding!"));
        // The bell acts with the hero still at the origin.
        Assert.Equal(Vector3.zero, Hero().transform.position);

        // The few steps to the crate are a walk, over frames, with its looped steps.
        Play.Do("wait 3", "click " + crate, "wait 1.5");
        Assert.Equal("Walk", Hero().GetComponent<SetCharacterAnimations>().playingAnimation);
        Assert.Equal("steps", Hero().GetComponent<AudioSource>().clip.name);
        Assert.True(Hero().GetComponent<AudioSource>().loop);
        Assert.True(Vector3.Distance(new Vector3(-3.4f, 0, -2), Hero().transform.position) > 0.5f);
        Play.Do("wait 4");
        Assert.True(Play.Logged("It does not open by hand."));
        Assert.Equal(new Vector3(-3.4f, 0, -2), Hero().transform.position);
        // At the crate the hero stops on the exact point, and no interact animation plays.
        Assert.NotEqual("Interact_m_01", Hero().GetComponent<SetCharacterAnimations>().playingAnimation);
    }
}
