/// <summary>
/// The languages the game can be shown in. Settings keeps the chosen one.
/// </summary>
public class Localisation {
	public enum Language { English }
}
