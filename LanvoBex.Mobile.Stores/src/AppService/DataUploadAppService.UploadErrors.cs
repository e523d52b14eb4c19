/*
 * Marks stored entities of any long-keyed type as failed uploads with a shared error text, and
 * turns a raw error string into a display message. SetUploadErrorAsync loads the matching rows,
 * flags each one, then writes them back. GetErrorMessage resolves key-like strings through
 * ErrorCodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.DataSync;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {

        public async Task SetUploadErrorAsync<TEntity>(IEnumerable<long> ids, string error) where TEntity : BaseEntity<long>, new()
        {
            // Null or empty ids, or an empty error, return at once without touching the database.
            if (ids == null || !ids.Any() || string.IsNullOrEmpty(error))
            {
                return;
            }
            // Only rows whose Id appears in ids are loaded, so ids with no stored row are ignored.
            var entities = await _dbContext.Table<TEntity>().Where(t => ids.Contains(t.Id)).ToListAsync();
            foreach (var entity in entities)
            {
                entity.SetLocalUploadFailed(error);
            }
            await _dbContext.UpdateAllAsync(entities, true);
        }

        private static string GetErrorMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }
            // A string made entirely of characters in this pattern is treated as an error key and
            // looked up. Any other text is returned unchanged.
            if (Regex.IsMatch(message, @"^[A-z0-9]+$"))
            {
                return ErrorCodes.GetMessageWithKey(message);
            }

            return message;
        }
    }
}
