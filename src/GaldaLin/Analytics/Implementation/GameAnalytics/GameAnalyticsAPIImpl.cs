/*
 * Adapts game-side analytics events to the GA API by reading each event's type and data list and
 * making the matching design or settings call. Construction and every PushEvent go through a
 * once-per-instance initialization that makes sure a persistent GA_SystemTracker object exists in
 * the scene. Events whose data has the wrong count or element types are logged with Debug.LogError
 * and dropped. The Supports methods return fixed capability flags.
 */
using System;
using GaldaLin.Analytics.Interfaces;
using UnityEngine;


namespace GaldaLin.Analytics.Implementation.GameAnalytics 
{
  public class GameAnalyticsAPIImpl : IAGAnalyticsAPI
  {

    /// <summary>
    /// Set after the first Initialize call, so later pushes skip the scene search.
    /// </summary>
    private bool _hasBeenInitialized;




    public GameAnalyticsAPIImpl () 
    {
      CheckIfWasInitializated();
    }




    public void PushEvent ( IAGAnalyticsEvent _event ) 
    {
      CheckIfWasInitializated();

      switch ( _event.GetEventType() ) 
      {
        // Only an event with a non-null, empty data list is sent; null or non-empty data drops it
        // without a log message.
        case AnalyticsEventType.ZERO0:
          if ( _event.GetData () != null && _event.GetData ().Count == 0 ) 
          {
            GA.API.Design.NewEvent ( _event.GetName () );
          }
          break;

        case AnalyticsEventType.USER_HASH:
          if ( _event.GetData () != null && _event.GetData ().Count == 1 ) 
          {
            if ( _event.GetData () [ 0 ] is String ) 
            {
              // Stores the string as the custom user ID instead of sending an event.
              GA.SettingsGA.SetCustomUserID ( _event.GetData () [ 0 ] as String );
            }
            else 
            {
              Debug.LogError ( "Analytics event of type user hash has no string in Data." );
            }
          }
          else 
          {
            Debug.LogError ( "Analytics event of type user hash is corrupted." );
          }
          break;

        case AnalyticsEventType.Float1:
          if ( _event.GetData () != null && _event.GetData ().Count == 1 ) 
          {
            // The type test needs a boxed float; a boxed double or int such as 1.0 or 1 fails it
            // and is logged instead.
            if ( _event.GetData () [ 0 ] is float ) 
            {
              GA.API.Design.NewEvent ( _event.GetName () , ( float ) _event.GetData () [ 0 ] );
            }
            else 
            {
              Debug.LogError ( "Analytics event's GetData()[0] is not float." );
            }
          }
          else 
          {
            Debug.LogError ( "Analytics event of type float1 is corrupted." );
          }
          break;

        case AnalyticsEventType.Float3:
          if ( _event.GetData () != null && _event.GetData ().Count == 3 ) 
          {
            // All three elements must be boxed floats for the three-value design event to go out.
            if ( _event.GetData () [ 0 ] is float && _event.GetData () [ 1 ] is float && _event.GetData () [ 2 ] is float ) 
            {
              GA.API.Design.NewEvent ( _event.GetName () , ( float ) _event.GetData () [ 0 ] , ( float ) _event.GetData () [ 1 ] , ( float ) _event.GetData () [ 2 ] );
            }
            else 
            {
              Debug.LogError ( "Analytics event's GetData()[0 || 1 || 2] is not float." );
            }
          }
          else 
          {
            Debug.LogError ( "Analytics event of type float3 is corrupted." );
          }
          break;

        default:
          Debug.LogError ( "Unimplemented event type: " + _event.GetEventType () );
          break;
      }
    }




    public bool SupportsVector3 () 
    {
      return true;
    }




    public bool SupportsFloat () 
    {
      return true;
    }




    public bool SupportsAndroid () 
    {
      return true;
    }




    public bool SupportsIOS () 
    {
      return true;
    }




    public bool SupportsWindowsPhone8 () 
    {
      return false;
    }




    public bool SupportsMetro () 
    {
      return false;
    }




    public bool SupportsWebPlayer () 
    {
      return true;
    }

    #region Helpers
    private void CheckIfWasInitializated ()
    {
      if (!_hasBeenInitialized)
      {
        Initialize();
        _hasBeenInitialized = true;
      }
    }




    private void Initialize ()
    {
      // Creation is skipped when any GA_SystemTracker already exists, so a tracker placed in the
      // scene is reused.
      if ( UnityEngine.Object.FindObjectOfType ( typeof ( GA_SystemTracker ) ) == null  )
      {
        GameObject gaSystemTracker = new GameObject ( "GA_SystemTracker-generated" );
        gaSystemTracker.AddComponent<GA_Gui> ();
        gaSystemTracker.AddComponent<GA_SpecialEvents> ();
        gaSystemTracker.AddComponent<GA_SystemTracker> ();
        // DontDestroyOnLoad keeps the generated object alive across scene loads.
        UnityEngine.Object.DontDestroyOnLoad ( gaSystemTracker );
      }
    }
    #endregion
  }
}
