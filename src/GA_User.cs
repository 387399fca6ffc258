/*
 * Turns user profile and install-attribution values into one analytics record and queues it for
 * submission. Each public NewUser overload forwards to CreateNewUser and passes null for the
 * fields it does not take, so all three share one set of rules. CreateNewUser puts each supplied
 * value into a Hashtable under the server field name that GA_ServerFieldTypes.Fields maps its
 * FieldType to. It hands the table to GA_Queue only if at least one field was set. MD5Wrapper
 * separately turns a string into a lowercase hexadecimal MD5 digest.
 */
using System;
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;


public class GA_User
{

  /// <summary>
  /// Unknown adds no gender field to the record; only Male and Female are sent.
  /// </summary>
  public enum Gender { Unknown, Male, Female }



  public GA_User()
  {
  }



  public void NewUser ( Gender gender , int? birth_year , int? friend_count )
  {
    CreateNewUser ( gender , birth_year , friend_count , null , null , null , null , null , null , null , null , null , null , null , null , null , null );
  }



  public void NewUser ( Gender gender , int? birth_year , int? friend_count , String ios_id , String android_id , String platform , String device , String os , String osVersion , String sdk )
  {
    CreateNewUser ( gender , birth_year , friend_count , ios_id , android_id , platform , device , os , osVersion , sdk , null , null , null , null , null , null , null );
  }



  public void NewUser ( Gender gender , int? birth_year , int? friend_count , String ios_id , String android_id , String platform , String device , String os , String osVersion , String sdk , String installPublisher , String installSite , String installCampaign , String installAdgroup , String installAd , String installKeyword , String facebookID )
  {
    CreateNewUser ( gender , birth_year , friend_count , ios_id , android_id , platform , device , os , osVersion , sdk , installPublisher , installSite , installCampaign , installAdgroup , installAd , installKeyword , facebookID );
  }



  /// <summary>
  /// A null string, a null or zero birth year, a null friend count or Gender.Unknown each leaves
  /// its field out, so callers pass null for anything they do not know.
  /// </summary>
  void CreateNewUser ( Gender gender , int? birth_year , int? friend_count , String ios_id , String android_id , String platform , String device , String os , String osVersion , String sdk , String installPublisher , String installSite , String installCampaign , String installAdgroup , String installAd , String installKeyword , String facebookID )
  {
    Hashtable data = new Hashtable ();


    if ( gender == Gender.Male )
    {
      // Gender goes in as a single char, 'M' or 'F', while every other value is stored as a
      // string.
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.Gender ] , 'M' );
    }

    else if ( gender == Gender.Female )
    {
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.Gender ] , 'F' );
    }


    // A birth year of 0 is treated like a missing one; for example, 1990 is stored as the string
    // "1990".
    if ( (birth_year.HasValue) && ( birth_year.Value != 0 ) )
    {
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.Birth_year ] , birth_year.ToString () );
    }


    // Unlike birth year, a friend count of 0 is kept and sent as "0".
    if ( friend_count.HasValue )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.Friend_Count ] , friend_count.ToString () );


    if ( ios_id != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.Ios_id ] , ios_id );

    if ( android_id != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.Android_id ] , android_id );


    if ( platform != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.Platform ] , platform );

    if ( device != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.Device ] , device );

    if ( os != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.Os ] , os );

    if ( osVersion != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.OsVersion ] , osVersion );

    if ( sdk != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.Sdk ] , sdk );


    if ( installPublisher != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.InstallPublisher ] , installPublisher );

    if ( installSite != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.InstallSite ] , installSite );

    if ( installCampaign != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.InstallCampaign ] , installCampaign );

    if ( installAdgroup != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.InstallAdgroup ] , installAdgroup );

    if ( installAd != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.InstallAd ] , installAd );

    if ( installKeyword != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.InstallKeyword ] , installKeyword );

    if ( facebookID != null )
      data.Add ( GA_ServerFieldTypes.Fields [ GA_ServerFieldTypes.FieldType.FacebookID ] , facebookID );


    // A call such as NewUser(Gender.Unknown, null, null) fills no field, so it only logs a warning
    // and queues no event.
    if ( data.Count == 0 )
    {
      GA.LogWarning ( "GA: No data to send with NewUser event; event will not be added to queue" );
      return;
    }



    // The record is queued under the GA_User category rather than sent from here.
    GA_Queue.AddItem ( data , GA_Submit.CategoryType.GA_User , false );
  }

  
}



[NotRenamed]
[NotConverted]
public static class MD5Wrapper
{

  [NotRenamed]
  public static string Md5Sum ( string strToEncrypt )
  {
    // The UTF-8 bytes are hashed, so the digest of a non-ASCII string depends on that encoding.
    UTF8Encoding ue = new UTF8Encoding ();
    Byte [] bytes = ue.GetBytes ( strToEncrypt );

           
    MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider ();
    Byte [] hashBytes = md5.ComputeHash ( bytes );
    md5.Dispose ();


    string hashString = String.Empty;


    for ( int i = 0 ; i < hashBytes.Length ; i++ )
    {
      // Convert.ToString with base 16 gives lowercase hex without a leading zero, so a byte of
      // 0x0A yields "a" and PadLeft makes it "0a"; the 16 MD5 bytes give 32 characters.
      hashString += System.Convert.ToString ( hashBytes [ i ] , 16 ).PadLeft ( 2 , '0' );
    }

    return hashString.PadLeft ( 32 , '0' );
  }
}
