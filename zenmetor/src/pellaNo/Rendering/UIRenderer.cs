/*
 * Draws a maskable UI graphic from a supplied vertex array, textured by the assigned texture when
 * set, else by the base graphic's.
 */
using UnityEngine;
using System.Collections.Generic;

namespace pellaNo.Rendering
{
	[RequireComponent(typeof(CanvasRenderer))]
	[ExecuteInEditMode]
	public class UIRenderer : UnityEngine.UI.MaskableGraphic 
	{
		UIVertex[] verts;
		public UIVertex[] Vertices 
		{ 
			get{ return verts; }
			set{ verts = value; }
		}

		public Texture Texture =null;
		public override Texture mainTexture
		{
			get{
				if (Texture)
					return Texture;
				return base.mainTexture;
			}
		}

		protected override void OnFillVBO (List<UIVertex> vbo)
		{
			if (verts == null)
				return;

			// A length mismatch rebuilds the list; equal lengths overwrite entries in place.
			if (vbo.Count != verts.Length) 
			{
				vbo.Clear();
				for (int i = 0; i < verts.Length; i++)
				{
					vbo.Add(verts[i]);
				}
			} 
			else 
			{
				for (int i = 0; i < verts.Length; i++) 
				{
					vbo[i] = verts[i];
				}
			}
		}
	}
}
