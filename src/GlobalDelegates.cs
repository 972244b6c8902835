/*
 * Shared callback signatures for nearest and selected objects, social login and friends, in-app
 * purchases, interactions, profile pictures and yes/no dialogs.
 */
using UnityEngine;

public delegate void EventNearestObject(Transform trans, int index);
public delegate void EventObjectSelected(Transform trans, int index);
public delegate void FacebookFriendHandler();
public delegate void FacebookLoginHandler();
public delegate void InAppBoughtFunction();
public delegate void Interaction();
public delegate void ProfilePictureDownloaded();
public delegate void PurchaseFailedHandler(AVInAppID id);
public delegate void YesNoDialogFunction(bool yes);
