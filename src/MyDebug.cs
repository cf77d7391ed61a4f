/*
 * Wraps Debug.Log so messages reach the Unity console only while the static output flag, false at
 * start, is true.
 */
using UnityEngine;


public static class MyDebug
{
  public static bool output = false;

  public static void Log(object message)
  {
    if (IsEnable())
    {
      Debug.Log(message);
    }
  }

  public static void Log(object message, Object context)
  {
    if (IsEnable())
    {
      Debug.Log(message, context);
    }
  }


  static bool IsEnable()
  {
    return output;
  }
}
