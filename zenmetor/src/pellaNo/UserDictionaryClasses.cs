/*
 * Declares two contracts. The first is for objects that own a gtEventHandler and let callers add,
 * remove and raise callbacks keyed by an enum value. The second is for objects a tween can drive
 * through alpha, colour, position, scale, rotation and size, and which accept destroy listeners.
 */
using UnityEngine;
using System;

namespace pellaNo {
	public interface IGtEventHandler {
		gtEventHandler EventHandler { get; }
		/// <summary>
		/// A callback can be given either as a delegate or as a reflected MethodInfo, and each form
		/// takes a userData object.
		/// </summary>
		void AddCallback( Enum type, gtEventHandler.CallbackFunction func, object userData );
		void AddCallback( Enum type, System.Reflection.MethodInfo method, object userData );
		void RemoveCallbacks( Enum type );
		/// <summary>
		/// The overload without a function takes only the type; this one also names the function.
		/// </summary>
		void RemoveCallbacks( Enum type, gtEventHandler.CallbackFunction func );
		void Raise( gtEvent pEvent );
	}

	public interface IGtTweenable {
		GameObject gameObject { get; }

		float		Alpha			{ get; set; }
		Color		Colour			{ get; set; }
		Vector3		LocalPosition	{ get; set; }
		Vector3		LocalScale		{ get; set; }
		Vector3		LocalRotation	{ get; set; }
		Vector2 	Dimensions		{ get; set; }

		void OnFadeTween(float fadeAmount);
		void OnChildAlphaTween(float alpha, float progress);

		void RemoveDestroyListener(object listener, gtEventHandler.CallbackFunction callback);
		void AddDestroyListener(object listener, gtEventHandler.CallbackFunction callback);
	}
} // namespace pellaNo
