// A plain stand-in for the game's Android plug-in (Alipay billing, native dialogs, the daily gift's date,
// exit), not the plug-in: there is no device or payment service here. Its answers go to the one target
// that initResult named, as GameObject.Find(name).SendMessage(method, word). Billing answers unpaid.
using System;
using UnityEngine;

public class AndroidInternal {
	public static AndroidInternal Instance = new AndroidInternal();
	public bool pays; // set only by a test's own call: billing then answers success
	public bool exited;
	public string dialog; // the open dialog, if any
	string target, method;
	int billingId;

	public void initResult (string objectName, string methodName) {
		target = objectName;
		method = methodName;
	}

	void answer (string word) {
		GameObject.Find(target).SendMessage(method, word);
	}

	public string getSuccess () { return "success"; }
	public string getFailure () { return "failure"; }
	public string getCancel () { return "cancel"; }
	public string getBtnLeft () { return "left"; }
	public string getBtnRight () { return "right"; }
	public int getBillingId () { return billingId; }

	public void openAlixView (int id) {
		billingId = id;
		Debug.Log("billing " + id);
		answer(pays ? getSuccess() : getFailure());
	}

	// Buying the full game.
	public void setNext (int id, bool b) {
		dialog = "next";
		Debug.Log("dialog: buy the full game? left: play again, right: buy");
	}

	// Today's gift.
	public void setSpree (int n, bool b) {
		dialog = "spree";
		Debug.Log("dialog: take today's gift? left: take it");
	}

	// The user's tap on the open dialog.
	public void tapDialog (bool left) {
		if (dialog == null)
			return;
		dialog = null;
		answer(left ? getBtnLeft() : getBtnRight());
	}

	public void hadSpree () {
		Debug.Log("today's gift is already taken");
	}

	public void sumSpree (int n) {
		Debug.Log("today's gift: " + n + " G");
	}

	public string getDate () {
		return DateTime.Now.ToString("yyyy-MM-dd");
	}

	public void saveRQ () {
		PlayerPrefs.SetString("RQ", getDate());
	}

	public string readRQ () {
		return PlayerPrefs.GetString("RQ");
	}

	public void gameExit () {
		exited = true;
		Debug.Log("exit");
	}
}
