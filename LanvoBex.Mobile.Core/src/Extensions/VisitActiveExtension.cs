/*
 * Turns visit and activity records from three customer sources into the header view models the
 * screens show. The summary methods copy sign-in, customer, respondent and count fields into a
 * header with a nested SummaryVisitActiveInfo. The detail methods first decide whether a record is
 * a visit or an activity. Some of them also filter by reply status, and every detail method
 * returns null when the record does not apply, so callers must drop nulls. Each built header is
 * passed to the constructors of its replies and photos, linking every child back to its parent. No
 * state is shared between calls.
 */
using System.Linq;
using LanvoBex.Mobile.Core.Models.VisitActive;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.VisitActive;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class VisitActiveExtension
    {
        /// <summary>
        /// Straight field copy with no checks. The nested summary repeats VisitDate and CustomerId
        /// and takes the DTO Id as VisitActiveId, giving the summary its own key back to the
        /// record. VisitTime goes to VisitTimeSpanMinutes.
        /// </summary>
        public static ClientCustomerHeader CreateClientCustomerHeader(this ClientCustomerVisitActiveSummaryDto visitActiveSummaryDto)
        {
            return new ClientCustomerHeader()
            {
                VisitStartTime = visitActiveSummaryDto.SignInTime,
                VisitEndTime = visitActiveSummaryDto.SignOutTime,
                CustomerName = visitActiveSummaryDto.CustName,
                VisitorName = visitActiveSummaryDto.CreateUserName,
                CustomerId = visitActiveSummaryDto.CustId,
                IsCrux = visitActiveSummaryDto.IsCrux,
                VisitDate = visitActiveSummaryDto.VisitDate,
                Intivewee = visitActiveSummaryDto.RespondentName,
                IntiveweeJob = visitActiveSummaryDto.RespondentRole,
                VisitTimeSpanMinutes = visitActiveSummaryDto.VisitTime,
                SummaryVisitActiveInfo = new SummaryVisitActiveInfo()
                {
                    TotalActivePhotoCount = visitActiveSummaryDto.ActivityPhotoCount,
                    TotalActiveReplyCount = visitActiveSummaryDto.ActivityReplyCount,
                    TotalVisitReplyCount = visitActiveSummaryDto.VisitReplyCount,
                    VisitDate = visitActiveSummaryDto.VisitDate,
                    CustomerId = visitActiveSummaryDto.CustId,
                    VisitActiveId = visitActiveSummaryDto.Id,
                }
            };
        }

        /// <summary>
        /// Same mapping as CreateClientCustomerHeader, applied to the subsidiary summary DTO and
        /// producing a SubsidiaryCustomerHeader.
        /// </summary>
        public static SubsidiaryCustomerHeader CreateSubsidiaryCustomerHeader(this SubsidiaryCustomerVisitActiveSummaryDto visitActiveSummaryDto)
        {
            return new SubsidiaryCustomerHeader()
            {
                VisitStartTime = visitActiveSummaryDto.SignInTime,
                VisitEndTime = visitActiveSummaryDto.SignOutTime,
                CustomerName = visitActiveSummaryDto.CustName,
                VisitorName = visitActiveSummaryDto.CreateUserName,
                CustomerId = visitActiveSummaryDto.CustId,
                IsCrux = visitActiveSummaryDto.IsCrux,
                VisitDate = visitActiveSummaryDto.VisitDate,
                Intivewee = visitActiveSummaryDto.RespondentName,
                IntiveweeJob = visitActiveSummaryDto.RespondentRole,
                VisitTimeSpanMinutes = visitActiveSummaryDto.VisitTime,
                SummaryVisitActiveInfo = new SummaryVisitActiveInfo()
                {
                    TotalActivePhotoCount = visitActiveSummaryDto.ActivityPhotoCount,
                    TotalActiveReplyCount = visitActiveSummaryDto.ActivityReplyCount,
                    TotalVisitReplyCount = visitActiveSummaryDto.VisitReplyCount,
                    VisitDate = visitActiveSummaryDto.VisitDate,
                    CustomerId = visitActiveSummaryDto.CustId,
                    VisitActiveId = visitActiveSummaryDto.Id,
                }
            };
        }

        /// <summary>
        /// Differs from the other summary mappers: no sign-in or sign-out times and no time span
        /// are set. Both the header's VisitDate and the summary's VisitDate come from the DTO's
        /// VisitTime.
        /// </summary>
        public static KaCustomerHeader CreateKaCustomerHeader(this KaCustomerVisitActiveSummaryDto visitActiveSummaryDto)
        {
            return new KaCustomerHeader()
            {
                VisitDate = visitActiveSummaryDto.VisitTime,
                CustomerName = visitActiveSummaryDto.CustName,
                VisitorName = visitActiveSummaryDto.CreateUserName,
                CustomerId = visitActiveSummaryDto.CustId,
                IsCrux = visitActiveSummaryDto.IsCrux,
                Intivewee = visitActiveSummaryDto.RespondentName,
                IntiveweeJob = visitActiveSummaryDto.RespondentRole,
                SummaryVisitActiveInfo = new SummaryVisitActiveInfo()
                {
                    TotalActivePhotoCount = visitActiveSummaryDto.ActivityPhotoCount,
                    TotalActiveReplyCount = visitActiveSummaryDto.ActivityReplyCount,
                    TotalVisitReplyCount = visitActiveSummaryDto.VisitReplyCount,
                    VisitDate = visitActiveSummaryDto.VisitTime,
                    CustomerId = visitActiveSummaryDto.CustId,
                    VisitActiveId = visitActiveSummaryDto.Id,
                }
            };
        }

        /// <summary>
        /// Maps a sign-in result to a CustPoolHeader using the same field pairs as
        /// CreateClientCustomerHeader.
        /// </summary>
        public static CustPoolHeader CreateHeader(this MobileVisitSignInRetDto dto)
        {
            return new CustPoolHeader()
            {
                VisitStartTime = dto.SignInTime,
                VisitEndTime = dto.SignOutTime,
                CustomerName = dto.CustName,
                VisitorName = dto.CreateUserName,
                CustomerId = dto.CustId,
                IsCrux = dto.IsCrux,
                VisitDate = dto.VisitDate,
                Intivewee = dto.RespondentName,
                IntiveweeJob = dto.RespondentRole,
                VisitTimeSpanMinutes = dto.VisitTime,
                SummaryVisitActiveInfo = new SummaryVisitActiveInfo()
                {
                    TotalActivePhotoCount = dto.ActivityPhotoCount,
                    TotalActiveReplyCount = dto.ActivityReplyCount,
                    TotalVisitReplyCount = dto.VisitReplyCount,
                    VisitDate = dto.VisitDate,
                    CustomerId = dto.CustId,
                    VisitActiveId = dto.Id
                }
            };
        }

        /// <summary>
        /// Builds the visit half of a combined visit-or-activity record. It returns null when the
        /// record is not a visit or when it fails the reply filter. With the default replyStatus,
        /// no reply filtering happens.
        /// </summary>
        public static VisitHeader CreateVisitHeader(this Data.Models.Customer.CKAVisitOrActionResultDto visitOrActionResultDto, VisitReplyStatus replyStatus = VisitReplyStatus.Default)
        {
            // && binds tighter than ||, so this reads: type Visit, or type Default with a
            // non-empty visit description. For example, Default with VisitDescribe "" gives null,
            // while Visit with an empty description still builds a header.
            if (visitOrActionResultDto.VisitType == CustomerVisitType.Visit || visitOrActionResultDto.VisitType == CustomerVisitType.Default && !string.IsNullOrEmpty(visitOrActionResultDto.VisitDescribe))
            {
                // The filter uses the reported VisitReplyCount, not the length of the reply list.
                // Replied keeps only counts above zero.
                if (replyStatus == VisitReplyStatus.Replied && visitOrActionResultDto.VisitReplyCount <= 0)
                {
                    return null;
                }

                // UnReply keeps only counts of zero or less, so Replied and UnReply split records
                // into two groups that do not overlap.
                if (replyStatus == VisitReplyStatus.UnReply && visitOrActionResultDto.VisitReplyCount > 0)
                {
                    return null;
                }

                // The header must exist before the replies are built, because each Reply receives
                // it and the lambda reads its UserId.
                VisitHeader visitHeader = new VisitHeader()
                {
                    VisitName = visitOrActionResultDto.CreateUserName,
                    VisitContent = visitOrActionResultDto.VisitDescribe,
                    VisitDate = visitOrActionResultDto.CreateTime,
                    VisitId = visitOrActionResultDto.Id,
                    UserId = visitOrActionResultDto.CreateUserId,
                };
                // If MobileVisitReplys is null, the whole ?. chain yields null, so Replies is null
                // rather than empty. ReplyToName is blank when the target id is 0, equals the
                // sender, or equals the visit creator. For example, with creator 7, a reply from
                // 12 to 7 shows no target, while a reply from 7 to 12 shows ReplyTo.
                visitHeader.Replies = visitOrActionResultDto.MobileVisitReplys?.Select(reply => new Models.VisitActive.Reply(visitHeader)
                {
                    ReplyName = reply.ReplyFrom,
                    ReplyId = reply.Id,
                    ReplyContent = reply.ReplyContent,
                    ReplyToName = reply.ReplyToUserId == 0 || reply.ReplyToUserId == reply.ReplyFromUserId || reply.ReplyToUserId == visitHeader.UserId ? "" : reply.ReplyTo,
                    ReplyFromUserId = reply.ReplyFromUserId,
                    ReplyToUserId = reply.ReplyToUserId,
                    VisitOrActiveId = reply.DetailId,
                }).ToList();
                return visitHeader;
            }

            // Reached for activity records and for Default records with no visit description.
            return null;
        }

        /// <summary>
        /// The activity counterpart of CreateVisitHeader. It uses the Activity type,
        /// ActivityDescribe, ActivityReplyCount and the activity reply list. It also maps photos.
        /// </summary>
        public static ActiveHeader CreateActiveHeader(this Data.Models.Customer.CKAVisitOrActionResultDto visitOrActionResultDto, VisitReplyStatus replyStatus = VisitReplyStatus.Default)
        {
            // Same precedence as in the visit check. Type Activity, or type Default with a
            // non-empty activity description. A Default record carrying both descriptions yields a
            // visit header and an activity header.
            if (visitOrActionResultDto.VisitType == CustomerVisitType.Activity || visitOrActionResultDto.VisitType == CustomerVisitType.Default && !string.IsNullOrEmpty(visitOrActionResultDto.ActivityDescribe))
            {
                // Reply-status filtering works as in CreateVisitHeader, but is driven by
                // ActivityReplyCount.
                if (replyStatus == VisitReplyStatus.Replied && visitOrActionResultDto.ActivityReplyCount <= 0)
                {
                    return null;
                }

                if (replyStatus == VisitReplyStatus.UnReply && visitOrActionResultDto.ActivityReplyCount > 0)
                {
                    return null;
                }
                // Built before photos and replies, because both take it as their parent.
                ActiveHeader activeHeader = new ActiveHeader()
                {
                    ActiveName = visitOrActionResultDto.CreateUserName,
                    ActiveContent = visitOrActionResultDto.ActivityDescribe,
                    ActiveDate = visitOrActionResultDto.CreateTime,
                    ActiveId = visitOrActionResultDto.Id,
                    UserId = visitOrActionResultDto.CreateUserId,
                };
                // PhotoIndex is the zero-based position in the source list. Three photos get
                // indexes 0, 1 and 2 in their incoming order. A null Photos list leaves Photos
                // null.
                activeHeader.Photos = visitOrActionResultDto.Photos?.Select((photo, index) => new ActiveItemPhoto(activeHeader)
                {
                    PhotoIndex = index,
                    PhotoPath = photo.PhotoPathUrl
                }).ToList();
                // ReplyToName is blanked by the same three rules as visit replies, compared
                // against the activity creator's UserId.
                activeHeader.Replies = visitOrActionResultDto.MobileActivityReplys?.Select(reply => new Models.VisitActive.Reply(activeHeader)
                {
                    ReplyName = reply.ReplyFrom,
                    ReplyId = reply.Id,
                    ReplyContent = reply.ReplyContent,
                    ReplyToName = reply.ReplyToUserId == 0 || reply.ReplyToUserId == reply.ReplyFromUserId || reply.ReplyToUserId == activeHeader.UserId ? "" : reply.ReplyTo,
                    ReplyFromUserId = reply.ReplyFromUserId,
                    ReplyToUserId = reply.ReplyToUserId,
                    VisitOrActiveId = reply.DetailId,
                }).ToList();
                return activeHeader;
            }

            return null;
        }

        /// <summary>
        /// Same logic as the CKA visit overload, for subsidiary-customer records.
        /// </summary>
        public static VisitHeader CreateVisitHeader(this Data.Models.Customer.Visit.SubsidiaryCustomerVisitOrActiveResultDto visitOrActionResultDto, VisitReplyStatus replyStatus = VisitReplyStatus.Default)
        {
            // Visit type, or Default type with a non-empty visit description. Any other record
            // returns null.
            if (visitOrActionResultDto.VisitType == CustomerVisitType.Visit || visitOrActionResultDto.VisitType == CustomerVisitType.Default && !string.IsNullOrEmpty(visitOrActionResultDto.VisitDescribe))
            {
                if (replyStatus == VisitReplyStatus.Replied && visitOrActionResultDto.VisitReplyCount <= 0)
                {
                    return null;
                }

                if (replyStatus == VisitReplyStatus.UnReply && visitOrActionResultDto.VisitReplyCount > 0)
                {
                    return null;
                }

                VisitHeader visitHeader = new VisitHeader()
                {
                    VisitName = visitOrActionResultDto.CreateUserName,
                    VisitContent = visitOrActionResultDto.VisitDescribe,
                    VisitDate = visitOrActionResultDto.CreateTime,
                    VisitId = visitOrActionResultDto.Id,
                    UserId = visitOrActionResultDto.CreateUserId,
                };
                visitHeader.Replies = visitOrActionResultDto.MobileVisitReplys?.Select(reply => new Models.VisitActive.Reply(visitHeader)
                {
                    ReplyName = reply.ReplyFrom,
                    ReplyId = reply.Id,
                    ReplyContent = reply.ReplyContent,
                    ReplyToName = reply.ReplyToUserId == 0 || reply.ReplyToUserId == reply.ReplyFromUserId || reply.ReplyToUserId == visitHeader.UserId ? "" : reply.ReplyTo,
                    ReplyFromUserId = reply.ReplyFromUserId,
                    ReplyToUserId = reply.ReplyToUserId,
                    VisitOrActiveId = reply.DetailId,
                }).ToList();
                return visitHeader;
            }

            return null;
        }

        /// <summary>
        /// Same logic as the CKA activity overload, for subsidiary-customer records.
        /// </summary>
        public static ActiveHeader CreateActiveHeader(this Data.Models.Customer.Visit.SubsidiaryCustomerVisitOrActiveResultDto visitOrActionResultDto, VisitReplyStatus replyStatus = VisitReplyStatus.Default)
        {
            // Activity type, or Default type with a non-empty activity description. Any other
            // record returns null.
            if (visitOrActionResultDto.VisitType == CustomerVisitType.Activity || visitOrActionResultDto.VisitType == CustomerVisitType.Default && !string.IsNullOrEmpty(visitOrActionResultDto.ActivityDescribe))
            {
                if (replyStatus == VisitReplyStatus.Replied && visitOrActionResultDto.ActivityReplyCount <= 0)
                {
                    return null;
                }

                if (replyStatus == VisitReplyStatus.UnReply && visitOrActionResultDto.ActivityReplyCount > 0)
                {
                    return null;
                }
                ActiveHeader activeHeader = new ActiveHeader()
                {
                    ActiveName = visitOrActionResultDto.CreateUserName,
                    ActiveContent = visitOrActionResultDto.ActivityDescribe,
                    ActiveDate = visitOrActionResultDto.CreateTime,
                    ActiveId = visitOrActionResultDto.Id,
                    UserId = visitOrActionResultDto.CreateUserId,
                };
                activeHeader.Photos = visitOrActionResultDto.Photos?.Select((photo, index) => new ActiveItemPhoto(activeHeader)
                {
                    PhotoIndex = index,
                    PhotoPath = photo.PhotoPathUrl
                }).ToList();
                activeHeader.Replies = visitOrActionResultDto.MobileActivityReplys?.Select(reply => new Models.VisitActive.Reply(activeHeader)
                {
                    ReplyName = reply.ReplyFrom,
                    ReplyId = reply.Id,
                    ReplyContent = reply.ReplyContent,
                    ReplyToName = reply.ReplyToUserId == 0 || reply.ReplyToUserId == reply.ReplyFromUserId || reply.ReplyToUserId == activeHeader.UserId ? "" : reply.ReplyTo,
                    ReplyFromUserId = reply.ReplyFromUserId,
                    ReplyToUserId = reply.ReplyToUserId,
                    VisitOrActiveId = reply.DetailId,
                }).ToList();
                return activeHeader;
            }

            return null;
        }


        /// <summary>
        /// Key-account variant. It has no replyStatus parameter, so every qualifying record becomes
        /// a header regardless of reply count. It reads DetailType, WriterName, CreateDate and the
        /// KACust reply list.
        /// </summary>
        public static VisitHeader CreateVisitHeader(this Data.Models.Kv.VisitOrActionResult visitOrActionResultDto)
        {
            // Same type rule as the other visit overloads, using DetailType.
            if (visitOrActionResultDto.DetailType == CustomerVisitType.Visit || visitOrActionResultDto.DetailType == CustomerVisitType.Default && !string.IsNullOrEmpty(visitOrActionResultDto.VisitDescribe))
            {
                VisitHeader visitHeader = new VisitHeader()
                {
                    VisitName = visitOrActionResultDto.WriterName,
                    VisitContent = visitOrActionResultDto.VisitDescribe,
                    VisitDate = visitOrActionResultDto.CreateDate,
                    VisitId = visitOrActionResultDto.Id,
                    UserId = visitOrActionResultDto.CreateUserId,
                };
                // A null KACustVisitReplys leaves Replies null. Target names are blanked under the
                // same three conditions.
                visitHeader.Replies = visitOrActionResultDto.KACustVisitReplys?.Select(reply => new Models.VisitActive.Reply(visitHeader)
                {
                    ReplyName = reply.ReplyFrom,
                    ReplyId = reply.Id,
                    ReplyContent = reply.ReplyContent,
                    ReplyToName = reply.ReplyToUserId == 0 || reply.ReplyToUserId == reply.ReplyFromUserId || reply.ReplyToUserId == visitHeader.UserId ? "" : reply.ReplyTo,
                    ReplyFromUserId = reply.ReplyFromUserId,
                    ReplyToUserId = reply.ReplyToUserId,
                    VisitOrActiveId = reply.DetailId,
                }).ToList();
                return visitHeader;
            }

            return null;
        }

        /// <summary>
        /// Key-account activity variant. Like the visit one, it has no reply filter.
        /// </summary>
        public static ActiveHeader CreateActiveHeader(this Data.Models.Kv.VisitOrActionResult visitOrActionResultDto)
        {
            // Activity DetailType, or Default DetailType with a non-empty activity description.
            if (visitOrActionResultDto.DetailType == CustomerVisitType.Activity || visitOrActionResultDto.DetailType == CustomerVisitType.Default && !string.IsNullOrEmpty(visitOrActionResultDto.ActivityDescribe))
            {
                ActiveHeader activeHeader = new ActiveHeader()
                {
                    ActiveName = visitOrActionResultDto.WriterName,
                    ActiveContent = visitOrActionResultDto.ActivityDescribe,
                    ActiveDate = visitOrActionResultDto.CreateDate,
                    ActiveId = visitOrActionResultDto.Id,
                    UserId = visitOrActionResultDto.CreateUserId,
                };
                // Photo indexes follow source order, starting at 0.
                activeHeader.Photos = visitOrActionResultDto.Photos?.Select((photo, index) => new ActiveItemPhoto(activeHeader)
                {
                    PhotoIndex = index,
                    PhotoPath = photo.PhotoPathUrl
                }).ToList();
                // A null KACustActivityReplys leaves Replies null. The blanking rule for target
                // names is the same as above.
                activeHeader.Replies = visitOrActionResultDto.KACustActivityReplys?.Select(reply => new Models.VisitActive.Reply(activeHeader)
                {
                    ReplyName = reply.ReplyFrom,
                    ReplyId = reply.Id,
                    ReplyContent = reply.ReplyContent,
                    ReplyToName = reply.ReplyToUserId == 0 || reply.ReplyToUserId == reply.ReplyFromUserId || reply.ReplyToUserId == activeHeader.UserId ? "" : reply.ReplyTo,
                    ReplyFromUserId = reply.ReplyFromUserId,
                    ReplyToUserId = reply.ReplyToUserId,
                    VisitOrActiveId = reply.DetailId,
                }).ToList();
                return activeHeader;
            }

            // Reached for visit records and for Default records with no activity description.
            return null;
        }
    }
}
