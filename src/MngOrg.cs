/*
 * Registry that holds one manager per concrete type and passes each mode change to every
 * registered manager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MngOrg : MonoBehaviour 
{
	/// <summary>
	/// Keyed by runtime type, so adding a second manager of the same class throws.
	/// </summary>
	private Dictionary<Type, BaseMng> mngMap = new Dictionary<Type, BaseMng>();

	public void Add(BaseMng mng)
	{
		mngMap.Add(mng.GetType(), mng);
	}

	/// <summary>
	/// モード切替
	/// </summary>
	public void ChangeModeType(ModeType newType)
	{
		foreach (BaseMng mng in mngMap.Values)
		{
			mng.ChangeModeType(newType);
		}
	}
}
