using System;
using System.Globalization;

namespace Telbezo.Palplus.Base.Messaging
{
    /// <summary>
    /// The MessageAction defines the options of a MessageBox. Predefined values are 
    /// <see cref="Ok" />, <see cref="Yes" />, <see cref="No" />, <see cref="Cancel" />,
    /// <see cref="Continue" />, <see cref="Abort" />.
    /// </summary>
    public class MessageAction : IEquatable<MessageAction>
    {
        #region Member(s)

        /// <summary>
        /// The localized text is for display only and may be null. The action string alone is the
        /// identity used for equality and hashing.
        /// </summary>
        private readonly string localizedAction;
        private readonly string action;

        #endregion


        #region Constructor(s)

        /// <summary>
        /// Create a new message action.
        /// </summary>
        /// <param name="localizedAction">The description of the action.</param>
        /// <param name="action">The action.</param>
        public MessageAction(string localizedAction, string action)
        {
            // Only action must be non-null, because Equals and GetHashCode rely on it.
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            this.localizedAction = localizedAction;
            this.action = action;
        }

        #endregion


        #region Property(ies)

        /// <summary>
        /// Gets the localized message action for presentation in the UI.
        /// </summary>
        public string LocalizedAction
        {
            get { return this.localizedAction; }
        }

        /// <summary>
        /// Gets the action for machine use.
        /// </summary>
        public string Action
        {
            get { return this.action; }
        }

        #endregion


        #region Method(s)

        /// <summary>
        /// See <see cref="Object.GetHashCode" /> for information about the performance of this method.
        /// </summary>
        /// <returns>A hash code for the current <see cref="MessageAction" />.</returns>
        public override int GetHashCode()
        {
            // Hashing and equality both use the action alone, so they stay consistent, and the
            // localized text plays no part.
            return this.action.GetHashCode();
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">The object to compare with the current instance.</param>
        /// <returns>
        /// <c>True</c> if <paramref name="other" /> is a <see cref="MessageAction" /> with the same action; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            return this.Equals(other as MessageAction);
        }

        /// <summary>
        /// <see cref="Object.Equals(object)" />
        /// </summary>
        /// <param name="other">An instance to compare with this instance.</param>
        /// <returns>
        /// True if the <see cref="MessageAction" /> are equal; otherwise, false.
        /// </returns>
        public bool Equals(MessageAction other)
        {
            // Actions compare by their machine string, so new MessageAction("Ja", "Yes") equals
            // Yes. The comparison is ordinal and case-sensitive.
            return other != null && this.action == other.action;
        }

        /// <summary>
        /// Gets a <see cref="String" /> that represents the current <see cref="Object" />.
        /// </summary>
        /// <returns>
        /// A <see cref="String" /> that represents the current <see cref="Object" />.
        /// </returns>
        public override string ToString()
        {
            // Shows the action string, not the localized text.
            return string.Format(CultureInfo.CurrentCulture, "Text: {0}", this.action);
        }

        #endregion


        #region PreDefined Message Actions

        /// <summary>
        /// Confirm the action.
        /// </summary>
        public static readonly MessageAction Ok = new MessageAction("OK", "OK");

        /// <summary>
        /// Accept an inquiry.
        /// </summary>
        public static readonly MessageAction Yes = new MessageAction("Yes", "Yes");

        /// <summary>
        /// Reject an inquiry.
        /// </summary>
        public static readonly MessageAction No = new MessageAction("No", "No");

        /// <summary>
        /// Cancel the action.
        /// </summary>
        public static readonly MessageAction Cancel = new MessageAction("Cancel", "Cancel");

        /// <summary>
        /// Continue execution, e.g. after a warning is shown.
        /// </summary>
        public static readonly MessageAction Continue = new MessageAction("Continue", "Continue");

        /// <summary>
        /// Stop actual operation.
        /// </summary>
        public static readonly MessageAction Abort = new MessageAction("Abort", "Abort");

        #endregion
    }
}
