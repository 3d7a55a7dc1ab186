using UnityEngine;

public class CloudFlow : MonoBehaviour
{
	private void Update()
	{
		// The offset grows with total time. With the default 0.1 and a repeating texture, it
		// completes one loop every 10 s.
		float num = Time.time * this.m_SpeedU;
		if (this.renderer)
		{
			this.renderer.material.mainTextureOffset = new Vector2(num, 0f);
		}
	}

	public float m_SpeedU = 0.1f;
}
