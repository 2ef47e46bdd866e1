/*
 * Base for managers that register with MngOrg and react to mode changes.
 */
using UnityEngine;

public abstract class BaseMng : MonoBehaviour 
{
	protected void BaseAwake()
	{
		GetComponent<MngOrg>().Add(this);
	}

	public abstract void ChangeModeType(ModeType newMode);
}
