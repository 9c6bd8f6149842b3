/*
 * Shows error or information notifications, optionally with a Guid id and button text, and closes
 * one by its id.
 */
using System;

namespace Common.Framework
{
	public interface INotificationFormBridge
	{
		void Close(Guid messageID);
		void NotifyError(string message);
		void NotifyError(Guid id, string message);
		void NotifyError(Guid id, string message, string button);
		void NotifyInformation(Guid id, string message);
		void NotifyInformation(string message);
		void NotifyInformation(Guid id, string message, string button);
		}
}
