/*
 * Share screen with an editable caption and a screenshot preview. SetRender puts a texture on the
 * preview renderer and rescales it to the image's aspect ratio. WaitUntilScreenshotTextureExists
 * lets a coroutine yield until a texture has been set. Show records the game over menu before
 * activating.
 */
using UnityEngine;
using System;
using System.Collections;

public class ShareMenu : MenuElement
{
	public UIInput captionInput;
	public Texture2D screenshotTexture;
	public Renderer screenshotRenderer;
	
	private string imagePath;
	private Vector3 originalScale;
	
	public ShareMenu() {}
	
	public string ImagePath
	{
		get { return imagePath; }
		set { imagePath = value; }
	}

	public GameOverMenu gameOverMenu { get; private set; }
	
	public void Show(GameOverMenu gameOverMenu)
	{
		this.gameOverMenu = gameOverMenu;
		menuBase.Activate();
	}
	
	public void SetRender(Texture2D texture)
	{
		// The renderer's first scale is captured once, while originalScale is still zero, and
		// every later fit starts from it, so fits never compound.
		if (originalScale.Equals(Vector3.zero))
		{
			originalScale = screenshotRenderer.transform.localScale;
		}
		
		screenshotTexture = texture;
		screenshotRenderer.material.mainTexture = texture;
		ScaleToFitTextureAspectRatio(screenshotRenderer.transform, screenshotTexture);
	}
	
	private void ScaleToFitTextureAspectRatio(Transform transformToScale, Texture texture)
	{
		Vector3 scale = originalScale;
		Vector3 position = transformToScale.localPosition;
		
		// Portrait images shrink x from the base z, others shrink z from the base x; e.g. base
		// (1,1,1) and a 600x800 texture give x 0.75 and position x -0.375.
		if (texture.height > texture.width)
		{
			scale.x = (originalScale.z * texture.width) / texture.height;
			position.x = (-scale.x) / 2;
		}
		else
		{
			scale.z = (originalScale.x * texture.height) / texture.width;
		}
		
		transformToScale.localPosition = position;
		transformToScale.localScale = scale;
	}
	
	public IEnumerator WaitUntilScreenshotTextureExists()
	{
		while (screenshotTexture == null)
		{
			// Checks again once per frame until a texture is set.
			yield return null;
		}
	}
	
	public string GetCaption()
	{
		return captionInput.text;
	}
	
	public void SetCaption(string captionText)
	{
		captionInput.text = captionText;
	}
	
	public void SetDefaultCaption(string defaultText)
	{
		captionInput.defaultText = defaultText;
	}
}
