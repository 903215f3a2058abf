/*
 * Pairs a tag with a 64-bit count and formats both in one line. For example, tag "x" with count 3
 * gives "[TagSummary: tag=x, count=3]".
 */
using System;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class TagSummary
	{
        	public TagSummary()
		{
		}

		
		public string tag
		{ 
			get; 
			set; 
		}
		
		public Int64 count
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			return String.Format("[TagSummary: tag={0}, count={1}]", tag, count);
		}
	}
}
