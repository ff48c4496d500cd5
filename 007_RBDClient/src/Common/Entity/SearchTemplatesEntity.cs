/*
 * Describes a saved search template and adds two display strings: its type's description and the
 * name of the user who last changed it.
 */
using System;
using RBD.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;

namespace RBD.Client.Common.Entity
{
    public class SearchTemplatesEntity : GuidKeyBase
    {
        public System.Guid Id { get; set; }

        public SearchTemplateType SearchTemplateType { get; set; }

        public  String SearchTemplateCode { get; set; }

        public String SearchTemplateName { get; set; }

        public DateTime? UpdateDate { get; set; }

        public Users UpdateUserId { get; set; }

        public MainTreeType MainTreeType { get; set; }

        public String SearchTemplateTypeName
        {
            get
            {
                return this.SearchTemplateType.GetDescription();
            }
        }

        public String UserChange
        {
            get
            {
                // With no update user, an empty string is returned instead of reading UserName.
                if (UpdateUserId != null)
                {
                    return UpdateUserId.UserName;
                }

                return "";
            }
        }
    }
}
