using UnityEngine;

public static partial class Scenes
{
	static void st0()
	{
		StageParts s = Frame();
		s.Stage<ManagerSt0>();
	}

	static void st1()
	{
		StageParts s = Frame();
		ManagerSt1 m = s.Stage<ManagerSt1>();
		m.CatAnime = Kit.Animator("Cat", s.Bg1, Kit.Clip("Cat2", 10, 6, 1, "Push", 4, "PushEnd"));
	}
}
