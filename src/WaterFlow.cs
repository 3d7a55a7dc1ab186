/*
 * Scrolls the material texture along both axes, offsetting it by m_SpeedU and m_SpeedV per second
 * of game time.
 */
using UnityEngine;

public class WaterFlow : MonoBehaviour
{
	private void Update()
	{
		float x = Time.time * this.m_SpeedU;
		float y = Time.time * this.m_SpeedV;
		if (this.renderer)
		{
			this.renderer.material.mainTextureOffset = new Vector2(x, y);
		}
	}

	public float m_SpeedU = 0.1f;

	public float m_SpeedV = -0.1f;
}
