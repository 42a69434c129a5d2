using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The loading screen: the overlay kept over the level until it starts, and testLoading, which
	/// opens the active level after its wait.
	/// </summary>
	static partial void buildLoading()
	{
		LoadingController loading = Build.obj<LoadingController>("LoadingController");
		loading.loadingPanel = Build.panel("LoadingPanel", loading.gameObject, true);
		Build.obj<testLoading>("testLoading");
	}
}
