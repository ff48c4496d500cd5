namespace RBD.Client.Common.Attributes
{
    /// <summary>
    /// Свойство само несёт текст ошибки: непустое значение выдаётся как сообщение проверки.
    /// </summary>
    public class DirectMessageValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            if (value == null)
            {
                return null;
            }
            var message = value.ToString();
            return message.Trim().Length == 0 ? null : message;
        }
    }
}
