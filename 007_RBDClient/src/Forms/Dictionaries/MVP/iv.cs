/// <summary>
/// Строка справочника «код — наименование» для сетки справочника: свойства Code и Name
/// совпадают с ключами колонок, которые задают презентеры (PopulateColumns).
/// </summary>
/// <typeparam name="TCode">Тип кода</typeparam>
/// <typeparam name="TName">Тип наименования</typeparam>
public class iv<TCode, TName>
{
    public iv(TCode code, TName name)
    {
        Code = code;
        Name = name;
    }

    public TCode Code { get; private set; }

    public TName Name { get; private set; }
}
