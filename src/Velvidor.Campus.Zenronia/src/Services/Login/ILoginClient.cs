namespace Velvidor.Services.Login
{
    /// <summary>A sign-in check against an outside system (university SSO).</summary>
    public interface ILoginClient
    {
        Task<bool> LoginAsync(ILoginData model);
        bool Login(ILoginData model);
    }

    /// <summary>The user name and plain password a sign-in form posts.</summary>
    public interface ILoginData
    {
        string Username { get; }
        string Password { get; }
    }
}
