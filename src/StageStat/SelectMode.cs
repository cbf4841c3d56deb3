/*
 * Integer codes for three selection modes: multiple items, one item, or a switch.
 */
using UnityEngine;

namespace StageStat {
	public class SelectMode
	{
		public const int Multiple=1;	//複数アイテムを選択できる
		public const int Single=2;		//選択アイテム1件
		public const int Switch=3;		//切り替えスイッチ
	}
}
