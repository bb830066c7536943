/*
 * Copies the nine cursor textures assigned in the inspector into fixed slots of the cursors array.
 * The touch textures stay in their own fields.
 */
using UnityEngine;

public class TextureLibrary : MonoBehaviour
{

    //new cursor textures
    public Texture cursor;
    public Texture cursor_back;
    public Texture cursor_dialog;
    public Texture cursor_full;
    public Texture cursor_interact;
    public Texture cursor_interact_back;
    public Texture cursor_look;
    public Texture cursor_objekte;
    public Texture cursor_skip;

    //new touch controll
    public Texture touch_point;
    public Texture touch_interact;
    public Texture touch_look;
    public Texture touch_dialog;

    public Texture[] cursors = new Texture[9];

    void Start()
    {
        // Slots follow the field order, so slot 4 is cursor_interact and slot 8 is cursor_skip;
        // the array must hold at least nine slots.
        cursors[0] = cursor;
        cursors[1] = cursor_back;
        cursors[2] = cursor_dialog;
        cursors[3] = cursor_full;
        cursors[4] = cursor_interact;
        cursors[5] = cursor_interact_back;
        cursors[6] = cursor_look;
        cursors[7] = cursor_objekte;
        cursors[8] = cursor_skip;
    }
}
