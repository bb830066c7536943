/*
 * Names shader property kinds and texture motion modes, each numbered from zero.
 */
using System;

namespace MaterialMotion
{
	public enum MotionPropertyType
	{
		Color,
		Vector,
		Float,
		Range,
		TexEnv
	}

	public enum TextureMotionType
	{
		scroll,
		scale,
		flipbook
	}
}
