/*
 * Error categories: client side types for certificate, framework, server handler, login,
 * registration, user and data errors, and server side types for database, coding, payment and mail
 * failures.
 */
namespace DrasaVo.Core.Exceptions
{
    /// <summary>
    /// Members get implicit values from zero in declaration order, so inserting one shifts every
    /// later number.
    /// </summary>
    public enum ClientSideTypes
    {
        Undefined,
        NEW_ADDED,
        CustomFormatted,
        CertificateError,
        FrameworkError,
        ServerSideException,
        ServerHandler_WebException,
        ServerHandler_SoapDetailError,
        ServerServicesDisabled,
        Login_WrongUsername,

        Register_EmailNotValid,
        Register_EmailRegistered,
        Register_EmailsNotMatch,
        Register_PasswordMinLength,
        Register_PasswordMaxLength,
        Register_PasswordUpperChar,
        Register_PasswordNumericChar,
        Register_Disabled,

        User_Deleted,
        User_NotFound,
        Bar_Corrupted,
        WrongSymbolForData
    }

    public enum ServerSideTypes
    {
        Undefined,
        DataBaseError,
        CodingError,
        PayPalError,
        MailSendError
    }
}
