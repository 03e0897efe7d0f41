namespace IxdeZo.Data
{
    /// <summary>
    /// A mail's kind, sent by name in "Tag". Purchase and Compensate mails are claimed one by one;
    /// the batch claim takes only the others.
    /// </summary>
    public enum MailTag
    {
        Normal,
        Compensate,
        Purchase,
    }
}
