/*
 * Calls BindAll on the game, global and teach binders in that order, from one static entry point.
 */
using UnityEngine;
using FairyGUI;

public class FairyGUIBinders
{
    public FairyGUIBinders()
    {
    }
    public static void bindAll()
    {
        game.gameBinder.BindAll();
        // The @ prefix lets the namespace named global be written where it would otherwise be read
        // as the global:: alias keyword.
        @global.globalBinder.BindAll();
        teach.teachBinder.BindAll();
    }
}
