using UnityEngine;

/// <summary>
/// The in-app test scene: the seven purchase flags, the billing hook and the show-ad button.
/// </summary>
public static partial class Scenes
{
	static partial void buildGuiTest()
	{
		ExampleScene example = Build.obj<ExampleScene>("ExampleScene");
		example.label1 = Build.widget<UILabel>("InApp1", example);
		example.label2 = Build.widget<UILabel>("InApp2", example);
		example.label3 = Build.widget<UILabel>("InApp3", example);
		example.label4 = Build.widget<UILabel>("InApp4", example);
		example.label5 = Build.widget<UILabel>("InApp5", example);
		example.label6 = Build.widget<UILabel>("InApp6", example);
		example.label7 = Build.widget<UILabel>("InApp7", example);
		Build.obj<InAppControllerTalvidex>("InAppControllerTalvidex");
		Build.obj<StartExample>("StartExample");
	}
}
