/*
 * Queues delegates that open dialogs and runs them one at a time. Global entries always run first.
 * Map-only entries run only while LevelsViewIsShowing is false. The next entry runs only when no
 * open DialogAnims is still active, and DialogClosed moves the queue on when a dialog closes.
 * WaitForBump and BumpComplete pause and resume the queue.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogManager : MonoBehaviour {
	private GlobalRefs r;

	/// <summary>
	/// While true, nothing is taken from either queue.
	/// </summary>
	private bool waitingForBump;

	public delegate void ShowDialog();
	private Queue<ShowDialog> globalShowDialogs = new Queue<ShowDialog>();
	private Queue<ShowDialog> mapOnlyShowDialogs = new Queue<ShowDialog>();

	void Awake(){
		r = Util.GlobalRefs();
	}

	public void EnqueueAndTryShowMapOnlyDialog(ShowDialog newDialog, bool optional = false){
		if (optional){
			// An optional dialog is dropped when anything is already queued.
			if (AnyDialogIsQueued()){return;}
		}

		// The same callback is never held twice across both queues.
		if (IsAlreadyQueued(newDialog)){
			return;
		}

		mapOnlyShowDialogs.Enqueue(newDialog);
		TryShowQueuedDialog();
	}

	public void EnqueueAndTryShowDialog(ShowDialog newDialog, bool optional = false){
		if (optional){
			if (AnyDialogIsQueued()){return;}
		}

		if (IsAlreadyQueued(newDialog)){
			return;
		}

		globalShowDialogs.Enqueue(newDialog);
		TryShowQueuedDialog();
	}

	public void TryShowQueuedDialog(){
		if (waitingForBump){return;}
		// If a dialog is up, the entry stays queued until DialogClosed or BumpComplete.
		if (!ADialogIsUp()){
			ShowNextQueuedDialog();
		}
	}

	bool ADialogIsUp(){
		DialogAnims[] activeDialogs = FindObjectsOfType<DialogAnims>();
		foreach (DialogAnims dialog in activeDialogs){
			// Dialogs that are exiting do not block the next one.
			if (!dialog.Exiting) {return true;}
		}
		return false;
	}

	void ShowNextQueuedDialog(){
		if (globalShowDialogs.Count > 0){
			globalShowDialogs.Dequeue()();

		} else if (mapOnlyShowDialogs.Count > 0 && !r.sceneMG.LevelsViewIsShowing()){
			mapOnlyShowDialogs.Dequeue()();
		}
	}

	public void DialogClosed(){
		// Unlike TryShowQueuedDialog, this does not check for other open dialogs.
		if (waitingForBump){return;}
		
		if (globalShowDialogs.Count > 0 || mapOnlyShowDialogs.Count > 0){
			ShowNextQueuedDialog();
		}
	}

	public void WaitForBump(){
		waitingForBump = true;
	}

	public void BumpComplete(){
		waitingForBump = false;
		TryShowQueuedDialog();
	}


	public GameObject LoadDialog(string dialogName){
		GameObject dialog = Resources.Load("Dialogs/"+dialogName) as GameObject;
		if (dialog){
			dialog = Instantiate(dialog) as GameObject;
			dialog.transform.SetParent(transform, false);

			DialogAnims dieAnim = dialog.GetComponent<DialogAnims>();
			if (dieAnim){
				// Loaded dialogs destroy themselves after their closing animation.
				dieAnim.destroyWhenDone = true;
			}
			return dialog;
		}

		Debug.LogWarning("can't find "+dialogName);
		return null;
	}

	public void ShowBuyCoinsDialog(){
		ShopDialog shop = FindObjectOfType<ShopDialog>();
		if (shop){
			// Only one shop dialog is opened at a time.
			return;
		}

		shop = LoadDialog("ShopDialog").GetComponent<ShopDialog>();
		if (shop){
			shop.SetupAndShowDialog();
		}
	}

	public void ShowDialogAnimsDialog(string dialogName){
		DialogAnims dialog = LoadDialog(dialogName).GetComponent<DialogAnims>();
		dialog.Show(false);
	}

	public void ShowGenericMessage(string title, string body, string buttonLabel = "Okay", float panelYPos = 0){
		GenericMessageDialog msg = LoadDialog("GenericMessageDialog").GetComponent<GenericMessageDialog>();
		
		if (msg){
			msg.ShowMessage(title, body, buttonLabel, panelYPos);
		}
	}

	bool AnyDialogIsQueued(){
		return (globalShowDialogs.Count > 0 || mapOnlyShowDialogs.Count > 0);
	}

	bool IsAlreadyQueued(ShowDialog checkDelegate){
		foreach(ShowDialog sd in globalShowDialogs){
			// Delegate equality compares target and method, so separate delegates for the same
			// method on the same object count as a match.
			if ((Delegate)checkDelegate == (Delegate)sd){
				return true;
			}
		}

		foreach(ShowDialog sd in mapOnlyShowDialogs){
			if ((Delegate)checkDelegate == (Delegate)sd){
				return true;
			}
		}
		return false;
	}
}
