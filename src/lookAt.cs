/*
 * Turns this object each frame to face one entry of the enemy array, chosen by the string in
 * MadLevel.arguments. Each value from "M1" to "M10" pairs a main target with a fallback, and the
 * fallback is used once the main entry's Unity object is destroyed or unassigned. Any other value
 * leaves the rotation unchanged.
 */
using MadLevelManager;
using UnityEngine;

public class lookAt : MonoBehaviour
{
	/// <summary>
	/// Must hold at least 25 entries, because "M10" reads index 24.
	/// </summary>
	public Transform[] enemy;

	private void Start()
	{
	}

	private void Update()
	{
		if (MadLevel.arguments == "M1")
		{
			base.transform.LookAt(this.enemy[0]);
			// When the main target is gone, this second LookAt replaces the first, so the object
			// faces the fallback within the same frame.
			if (!this.enemy[0])
			{
				base.transform.LookAt(this.enemy[12]);
			}
		}
		// The literals are distinct, so at most one branch runs per frame. For example, "M2" faces
		// enemy[1], or enemy[2] once enemy[1] is destroyed.
		if (MadLevel.arguments == "M2")
		{
			base.transform.LookAt(this.enemy[1]);
			if (!this.enemy[1])
			{
				base.transform.LookAt(this.enemy[2]);
			}
		}
		if (MadLevel.arguments == "M3")
		{
			base.transform.LookAt(this.enemy[3]);
			if (!this.enemy[3])
			{
				base.transform.LookAt(this.enemy[4]);
			}
		}
		if (MadLevel.arguments == "M4")
		{
			base.transform.LookAt(this.enemy[5]);
			if (!this.enemy[5])
			{
				base.transform.LookAt(this.enemy[6]);
			}
		}
		if (MadLevel.arguments == "M5")
		{
			base.transform.LookAt(this.enemy[8]);
			if (!this.enemy[8])
			{
				base.transform.LookAt(this.enemy[9]);
			}
		}
		if (MadLevel.arguments == "M6")
		{
			base.transform.LookAt(this.enemy[10]);
			if (!this.enemy[10])
			{
				base.transform.LookAt(this.enemy[11]);
			}
		}
		if (MadLevel.arguments == "M7")
		{
			base.transform.LookAt(this.enemy[13]);
			if (!this.enemy[13])
			{
				base.transform.LookAt(this.enemy[14]);
			}
		}
		if (MadLevel.arguments == "M8")
		{
			base.transform.LookAt(this.enemy[16]);
			if (!this.enemy[16])
			{
				base.transform.LookAt(this.enemy[17]);
			}
		}
		if (MadLevel.arguments == "M9")
		{
			base.transform.LookAt(this.enemy[19]);
			if (!this.enemy[19])
			{
				base.transform.LookAt(this.enemy[20]);
			}
		}
		if (MadLevel.arguments == "M10")
		{
			base.transform.LookAt(this.enemy[22]);
			if (!this.enemy[22])
			{
				base.transform.LookAt(this.enemy[24]);
			}
		}
	}
}
