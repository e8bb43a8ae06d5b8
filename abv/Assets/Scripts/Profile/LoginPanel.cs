using System.Text.RegularExpressions;

public class LoginPanel : zfMonoBehaviourSingleton<LoginPanel>
{
    public static bool IsEmail(string email)
    {
        return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
    }

    public void ForgotPasswordClicked()
    {
        GetComponent<zfUGUITweener>().StartTransition("Exit");
        ResetPasswordManager.Instance.Init(() => GetComponent<zfUGUITweener>().StartTransition("Enter"));
    }
}
