// Stand-in for the nend plug-in (not available here): each call prints one line.
using System;

public class NendInterFace
{
	static NendInterFace instance = new NendInterFace();

	public static NendInterFace GetInstance()
	{
		return instance;
	}

	public void ShowAndResume()
	{
		Console.WriteLine("nend ShowAndResume");
	}

	public void HideAndPause()
	{
		Console.WriteLine("nend HideAndPause");
	}
}
