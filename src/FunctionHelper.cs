/*
 * Static debug helpers taking one or two objects, with plain, colour and red variants; every body
 * is empty, so each call returns without output or side effects.
 */
using UnityEngine;

public static class FunctionHelper 
{
    public static void ShowDebug(object str)
    {
     
    }

    public static void ShowDebug(object str, object str2)
    {
      
    }

    public static void ShowDebugColor(object str, object str2)
    {
   
    }

    public static void ShowDebugColorRed(object str, object str2)
    {
        
    }

    public static void ShowDebugColor(object str)
    {
       
    }

    public static void ShowDebugColorRed(object str)
    {
      
    }
}
