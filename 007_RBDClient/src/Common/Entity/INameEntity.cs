namespace RBD.Client.Common.Entity {
    /// <summary>
    /// Интерфейс для сущностей с именем и кодом
    /// </summary>
    /// <typeparam name="T">Тип уникального кода сущности</typeparam>
    public interface INameEntity<T> {
        /// <summary>
        /// The key type is chosen by the implementer, for example int or Guid.
        /// </summary>
        T ID { get; set; }
        string Name { get; set; }
        /// <summary>
        /// Data and Data2 are untyped slots, so callers must cast them to the type they stored.
        /// </summary>
        object Data { get; set; }
        object Data2 { get; set; }
    }
}
