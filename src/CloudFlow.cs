/*
 * Scrolls the material texture horizontally, by m_SpeedU per second of game time.
 */
using UnityEngine;

public class CloudFlow : MonoBehaviour
{
	private void Update()
	{
		if (this.renderer)
		{
			this.renderer.material.mainTextureOffset = new Vector2(Time.time * this.m_SpeedU, 0f);
		}
	}

	public float m_SpeedU = 0.1f;
}
