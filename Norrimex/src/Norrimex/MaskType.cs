/*
 * Three mask kinds, Any, Integer and Decimal, numbered implicitly from zero.
 */
using System;

namespace Norrimex
{
	public enum MaskType
	{
		Any,
		Integer,
		Decimal
	}
}
