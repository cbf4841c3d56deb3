/*
 * Three background index constants with their count, plus one static stage state shared by every
 * caller through its setter and getter.
 */
using UnityEngine;

namespace StageStat {
	public class Stage
	{
		public const int Bg1=0;
		public const int Bg2=1;
		public const int Bg3=2;
		
		public const int MaxNum=3;
	
		private static int stage_state;
		
		public static void SetStageState(int arg_stage_state)
		{
			stage_state = arg_stage_state;
		}
		
	    public static int GetStageState()
		{
			return stage_state;
		}
	}
}
