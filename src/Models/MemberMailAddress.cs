/*
 * Holds one member name and mail address pair, which raises a change notification when either
 * value actually changes. It is serialized to JSON under the keys "memberName" and
 * "memberAddress", and the JSON key for the address does not match the property name.
 */
using GalviZo.Common.Types;
using Newtonsoft.Json;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Models
{
    public class MemberMailAddress : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Both fields start empty rather than null.
        /// </summary>
        private string m_MemberName = string.Empty;

        private string m_MailAddress = string.Empty;

        [JsonProperty("memberName")]
        public string MemberName
        {
            get
            {
                return this.m_MemberName;
            }

            set
            {
                // Skipping equal values avoids raising change notifications that carry no change.
                if (this.m_MemberName == value)
                {
                    return;
                }

                this.m_MemberName = value;
                this.RaisePropertyChanged(nameof(this.MemberName));
            }
        }

        [JsonProperty("memberAddress")]
        public string MailAddress
        {
            get
            {
                return this.m_MailAddress;
            }

            set
            {
                if (this.m_MailAddress == value)
                {
                    return;
                }

                this.m_MailAddress = value;
                this.RaisePropertyChanged(nameof(this.MailAddress));
            }
        }
    }
}
