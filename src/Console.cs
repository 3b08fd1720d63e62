/*
 * Keeps an in-memory list of log lines capped at TEXT_BUFFER_SIZE and draws them on each OnGUI
 * pass as stacked labels inside a yellow-backed scroll view. Awake creates the list and Start
 * publishes the component through the static instance field, so other code reaches Log, LogWarning
 * and LogError through instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Console : MonoBehaviour
{
	private List<string> textBuffer;
	
	public static Console instance;
	
	private const int TEXT_BUFFER_SIZE = 200;
	private const int TEXT_LABEL_WIDTH = 400;
	private const int TEXT_LABEL_HEIGHT = 20;
	private const int TEXT_LABEL_SPACING = 22;
	
	private Vector2 scrollPosition = Vector2.zero;
	
	public void Start()
	{
		instance = this;
	}
	
	private void Awake() {
		textBuffer = new List<string>();
	}
	
	public void Log(string message)
	{
		// Remove first elements if we'll overflow
		if(textBuffer.Count >= TEXT_BUFFER_SIZE)
		{
			// With Count at 200 this removes 200 - 200 + 1 = 1 oldest entry, so the list holds
			// exactly 200 after the Add.
			textBuffer.RemoveRange(0, textBuffer.Count - TEXT_BUFFER_SIZE + 1);					
		}
		
		// Add message to end
		textBuffer.Add(message);
	}
	
	public void OnGUI()
	{
		GUI.backgroundColor = Color.yellow;
		GUI.Box(new Rect(10, 10, 400, 200), string.Empty);
		
		// Content height grows by TEXT_LABEL_SPACING per line, so 50 lines give 1100 pixels and
		// the 200-pixel view can scroll.
		scrollPosition = GUI.BeginScrollView(new Rect(10, 10, 400, 200), scrollPosition, new Rect(0, 0, TEXT_LABEL_WIDTH, textBuffer.Count * TEXT_LABEL_SPACING));
		
		float scrollY = 0;
		
		for(int i = 0; i < textBuffer.Count; i++){
			GUI.Label(new Rect(0, scrollY, TEXT_LABEL_WIDTH, TEXT_LABEL_HEIGHT), textBuffer[i]);
			
			scrollY += TEXT_LABEL_SPACING;
		}
		
		GUI.EndScrollView();
	}
	
	public void LogWarning(string message)
	{
		// Wraps the text in a colour prefix and the [-] closing tag before storing it, and
		// LogError does the same with its own prefix.
		Log("[FFFF00]" + message + "[-]");
	}
	
	public void LogError(string message)
	{
		Log("[FF0000]" + message + "[-]");
	}
}
