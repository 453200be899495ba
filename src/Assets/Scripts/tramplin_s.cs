/*
 * Holds a jump flag that set_allow_jump turns back on.
 */
using System;
using UnityEngine;

[Serializable]
public class tramplin_s : MonoBehaviour
{
	public int allow_jump = 1;

	public virtual void set_allow_jump()
	{
		allow_jump = 1;
	}
}
