/*
 * Checks how Common.Exception turns exceptions into messages. ExceptionHandlerFactory hands out a
 * production handler by default and can be swapped. The production and development handlers agree
 * on known errors but differ on the rest. AuthorizationExceptionHandler swallows only a resolved
 * password expiry, and the error collections build exception messages that survive binary
 * serialization.
 */
namespace Tests.Exceptions
{
  using System;
  using System.Data;
  using System.IO;
  using System.Runtime.Serialization.Formatters.Binary;
  using Common.Exception;
  using Xunit;

  public class ExceptionTests
  {
    /// <summary>Known errors look the same under every handler; the rest differ between production and development.</summary>
    [Fact]
    public void HandlersTurnExceptionsIntoDisplayableErrors()
    {
      IExceptionHandler production = ExceptionHandlerFactory.Handler;
      Assert.IsType<ProductionExceptionHandler>(production);
      DevelopmentExceptionHandler development = new DevelopmentExceptionHandler();
      ValidationErrorCollection errors = new ValidationErrorCollection();
      errors.Add(new ValidationError("Name is required"));
      errors.Add(new ValidationError("Price must be positive"));

      // Business and validation errors come through as their own messages, one entry per error; a
      // concurrency failure gets a fixed save-process message.
      Assert.Equal(new[] { "Quantity too large" }, development.ProcessException(new BusinessException("Quantity too large")).Errors);
      Assert.Equal(new[] { "Name is required", "Price must be positive" }, production.ProcessException(new ValidationException(errors)).Errors);
      Assert.StartsWith("An error occurred during the save process", production.ProcessException(new DBConcurrencyException()).Errors[0]);

      InvalidOperationException unknown = new InvalidOperationException("outer", new ArgumentException("inner"));
      // For an unknown exception, production shows only a generic message, while development gives
      // two entries for this exception and its one inner exception.
      Assert.Equal(new[] { "An unknown error occurred.  Please contact your system administrator and report the problem." }, production.ProcessException(unknown).Errors);
      Assert.Equal(2, development.ProcessException(unknown).Errors.Length);

      DisplayableException displayable = new DisplayableException("Cannot reach the server", new TimeoutException("timed out"));
      // A DisplayableException shows just its message in production; development gives three
      // entries, the last holding the inner exception's message.
      Assert.Equal(new[] { "Cannot reach the server" }, production.ProcessException(displayable).Errors);
      string[] detailed = development.ProcessException(displayable).Errors;
      Assert.Equal(3, detailed.Length);
      Assert.Contains("timed out", detailed[2]);

      ExceptionHandlerFactory.SetExceptionHandler(development);
      Assert.Same(development, ExceptionHandlerFactory.Handler);
      // Setting null puts back the production default, so the shared factory is left as the test
      // found it.
      ExceptionHandlerFactory.SetExceptionHandler(null);
      Assert.IsType<ProductionExceptionHandler>(ExceptionHandlerFactory.Handler);
    }

    /// <summary>Only a password-expiration AuthorizationException that the caller resolves is swallowed.</summary>
    [Fact]
    public void AuthorizationExceptionHandlerRethrowsUnlessPasswordExpiryIsResolved()
    {
      AuthorizationExceptionHandler handler = new AuthorizationExceptionHandler();
      AuthorizationException expired = new AuthorizationException("Error -32008: password expiration");
      bool resolved = false;

      // An AuthorizationException with a password-expiration message goes to the callback and is
      // not rethrown.
      handler.Handle(expired, ex => { resolved = true; });
      Assert.True(resolved);
      // It is rethrown when the callback returns false, and any other AuthorizationException is
      // rethrown even when the callback returns true.
      Assert.Throws<AuthorizationException>(() => handler.Handle(expired, ex => false));
      Assert.Throws<AuthorizationException>(() => handler.Handle(new AuthorizationException("Access denied"), ex => true));
    }

    /// <summary>Business and validation errors are collected, removed and carried as one message.</summary>
    [Fact]
    public void ErrorCollectionsCarryTheirErrorsIntoTheExceptionMessage()
    {
      BusinessError duplicate = new BusinessError("Duplicate trade");
      BusinessErrorCollection business = new BusinessErrorCollection();
      business.Add(new BusinessError("Unknown account"));
      business.Add(duplicate);
      business.Add(duplicate);
      // Two adds of the same error and one remove leave only Unknown account.
      business.Remove(duplicate);
      Assert.Single(business);
      business.Add(new BusinessError("Market closed"));
      // The message ends each error with a newline, the last one included.
      Assert.Equal("Unknown account" + Environment.NewLine + "Market closed" + Environment.NewLine, new BusinessException(business).Message);
      // A null error is refused with ArgumentException.
      Assert.Throws<ArgumentException>(() => business.Add((BusinessError)null));

      ValidationException validation = new ValidationException(new ValidationError("Name is required"));
      // One error gives its bare text; with two, each gets a "- " prefix, and they are joined by
      // newlines with none at the end.
      Assert.Equal("Name is required", validation.Message);
      validation.AddValidationError(new ValidationError("Price must be positive"));
      Assert.True(validation.ContainsErrors);
      // ContainsError matches regardless of case.
      Assert.True(validation.ErrorCollection.ContainsError("PRICE MUST BE POSITIVE"));
      Assert.Equal("- Name is required" + Environment.NewLine + "- Price must be positive", validation.Message);

      SequentialErrorsException sequential = new SequentialErrorsException(new System.Exception[] { new BusinessException("first"), validation });
      // The messages of the inner exceptions are separated by a blank line.
      Assert.StartsWith("first" + Environment.NewLine + Environment.NewLine + "- Name is required", sequential.Message);

      // A BinaryFormatter round trip must keep the message and each inner exception, so these
      // exception types must be serializable.
      BinaryFormatter formatter = new BinaryFormatter();
      using (MemoryStream stream = new MemoryStream())
      {
        formatter.Serialize(stream, sequential);
        stream.Position = 0;
        SequentialErrorsException copy = (SequentialErrorsException)formatter.Deserialize(stream);
        Assert.Equal(sequential.Message, copy.Message);
        Assert.Equal(validation.Message, copy.Errors[1].Message);
      }
    }
  }
}
