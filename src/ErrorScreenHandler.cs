/*
 * The error dialog for a failed server call: shows the message on its panel; the retry button
 * (OnRetry) closes it and runs the caller's retry, the close button (OnClose) just closes it.
 */
using System;
using UnityEngine;

public class ErrorScreenHandler : MonoBehaviour {

	public GameObject panel;
	public TextMesh messageText;

	Action retry;

	public void ShowErrorScreen(string message, Action onRetry) {
		Debug.Log("Error screen: " + message);
		retry = onRetry;
		messageText.text = message;
		panel.SetActive(true);
	}

	public void OnRetry() {
		Action onRetry = retry;
		OnClose();
		if (onRetry != null)
			onRetry();
	}

	public void OnClose() {
		retry = null;
		panel.SetActive(false);
	}
}
