/*
 * Base for entity wrappers: holds a native handle that stays zero until a subclass sets it.
 */
using System;

namespace AnJobs
{
	public class AnEntObj
	{
		public UIntPtr	m_hHandle = UIntPtr.Zero;
		
		public AnEntObj() {}
	}
}
