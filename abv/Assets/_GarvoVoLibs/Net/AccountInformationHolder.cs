using System;

// The logged-in account.
public class AccountInformationHolder : zfMonoBehaviourSingleton<AccountInformationHolder>
{
    public Guid Id { get; set; }
}
