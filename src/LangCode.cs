/// <summary>
/// Language codes; the names match the columns of the Localization sheet.
/// </summary>
public enum LangCode
{
	Undefined = -1,
	EN,
	RU,
	UA,
	BY,
}
