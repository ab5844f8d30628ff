/*
 * Base for the reporting services. It sets up the global AutoMapper maps once per process and
 * gives each instance its own entity contexts. It also serves the report menu list from a cache
 * and rebuilds it from the definition table on a miss. The maps copy view-model fields onto the
 * filter, column and definition tables, using AfterMap so that their explicit assignments win over
 * convention mapping.
 */
using AutoMapper;
using MediationPortal.RegisterData;
using Reporting.Helpers;
using Reporting.Models;
using Reporting.Models.Reports;
using System.Collections.Generic;
using System.Linq;

namespace Reporting.Services
{
    public class BaseService
    {
        // one time mapping inits across all services
        static bool initialized;
        /// <summary>
        /// Guards the static initialized flag, so that concurrent first constructions run Init only
        /// once.
        /// </summary>
        static readonly object initLock = new object();
        /// <summary>
        /// Mapper.Initialize replaces the static AutoMapper configuration, which is why it must run
        /// exactly once, under the lock.
        /// </summary>
        static void Init()
        {
            Mapper.Initialize(cfg =>
            {
                // ValueColumnName is always set to "Name", whatever the view model holds.
                cfg.CreateMap<ReportFilterVM, tbl_ReportFilters>().AfterMap((src, dest) =>
                {
                    dest.ReportFilterID = src.ReportFilterID;
                    dest.FilterName = src.FilterName;
                    dest.FilterTitleName = src.FilterTitleName;
                    dest.FilterParameterName = src.FilterParameterName;
                    dest.TableName = src.TableName;
                    dest.IdColumnName = src.IdColumnName;
                    dest.ValueColumnName = "Name";
                });
                cfg.CreateMap<ReportFilterVM, tbl_ReportDefinitionToReportFilterId>().AfterMap((src, dest) =>
                {
                    dest.ID = src.ReportDefinitionToReportFilterId;
                    dest.ReportDefinitionID = src.ReportDefinitionId;
                    dest.ReportFilterID = src.ReportFilterID;
                    dest.StoredProcedureFilterName = src.StoredProcedureFilterName;
                    dest.FilterType = src.FilterType;
                    dest.FilterOrderNumber = src.FilterOrderNumber;
                    dest.SpecificSQLStatement = src.SpecificSQLStatement;
                    dest.IsHidden = src.IsHidden;
                    dest.FilterDescription = src.FilterDescription;
                });
                // Besides the copied fields, every mapped column gets an empty Format, is
                // sortable, groupable and filterable, is never summed, and is not
                // dropdown-filterable.
                cfg.CreateMap<ReportColumnVM, tbl_ReportDefinitionColumns>().AfterMap((src, dest) =>
                {

                    // A ColumnID of 0 leaves dest.ID as it was, so the destination's existing id
                    // is kept rather than overwritten with zero.
                    if (src.ColumnID != 0)
                        dest.ID = src.ColumnID;
                    dest.ClassPropertyName = src.ClassPropertyName;
                    dest.ColumnName = src.ColumnName;
                    dest.Hidden = src.IsHidden;
                    // ColumnOrderNumber is nullable on the view model, so mapping a column whose
                    // order number is null throws InvalidOperationException.
                    dest.ColumnOrderNumber = src.ColumnOrderNumber.Value;
                    dest.ClassPropertyName = src.ClassPropertyName;
                    dest.ColumnName = src.ColumnName;
                    dest.Hidden = src.IsHidden;
                    dest.Format = "";
                    dest.Sortable = true;
                    dest.Groupable = true;
                    dest.Filterable = true;
                    dest.DoSum = false;
                    dest.DropdownFilterable = false;
                });
                cfg.CreateMap<ReportColumnVM, tbl_ReportDefinitionToColumnId>().AfterMap((src, dest) =>
                {
                    // As with columns, a zero link id leaves the destination's ID untouched.
                    if (src.ReportDefinitionToColumnId != 0)
                        dest.ID = src.ReportDefinitionToColumnId;
                    dest.ColumnID = src.ColumnID;
                    dest.ReportDefinitionID = src.ReportDefinitionId;
                });
                // Category and type ids are fixed at 1 for every definition mapped from the view
                // model, whatever it holds.
                cfg.CreateMap<ReportDefinitionVM, tbl_ReportDefinition>().AfterMap((src, dest) =>
                {
                    dest.ReferenceNumber = src.ReferenceNumber;
                    dest.ReportName = src.ReportName;
                    dest.ReportCategoryID = 1;
                    dest.PurposeDesc = src.PurposeDesc;
                    dest.ReportTypeID = 1;
                    dest.StoredProcedureName = src.StoredProcedureName;
                    dest.ReportTableName = src.ReportTableName;
                });
            });
        }

        /// <summary>
        /// The field initializers run before either constructor body, so each instance creates its
        /// own pair of contexts. The two-argument constructor then replaces them with the caller's
        /// pair.
        /// </summary>
        protected MediationPortalEntities db = new MediationPortalEntities();
        protected MediationPortalEntitiesLoggable dbLoggable = new MediationPortalEntitiesLoggable();

        public BaseService() //allow no-arg ctor
        {
            // Whichever constructor runs first sets up the mappings; later instances wait for it
            // and then skip it.
            lock (initLock)
            {
                if (!initialized)
                {
                    initialized = true;
                    Init();
                }
            }
        }

        /// <summary>
        /// Takes the contexts from the caller and still makes sure the shared maps are initialized.
        /// </summary>
        public BaseService(MediationPortalEntities db, MediationPortalEntitiesLoggable dbLoggable)
        {
            this.db = db;
            this.dbLoggable = dbLoggable;

            lock (initLock)
            {
                if (!initialized)
                {
                    initialized = true;
                    Init();
                }
            }
        }

        /// <summary>
        /// Passing true drops the cached menu first, so the next lookup reloads it from the
        /// database.
        /// </summary>
        public List<ReportDefinitionViewModel> GetReportsForMenu(bool ClearCacheFirst = false)
        {
            // Remove the report menu cache if needed
            if (ClearCacheFirst)
                CacheManager.ClearCache(CacheConstants.CACHEKEY_REPORTS_MENU);

            // On a cache hit the stored list is returned without touching the database. On a miss,
            // LoadReportsForMenu builds the list and the cache keeps it under the menu key.
            return CacheManager.GetOrSet(CacheConstants.CACHEKEY_REPORTS_MENU, () => LoadReportsForMenu());
        }


        private List<ReportDefinitionViewModel> LoadReportsForMenu()
        {
            // AsEnumerable loads every definition row and does the projection in memory, where
            // ToString and string concatenation run as plain C#. ReportParentId is the category id
            // as text, so each report sits under its category in the menu.
            List<ReportDefinitionViewModel> reports = db.tbl_ReportDefinition.AsEnumerable().Select(r => new ReportDefinitionViewModel
            {
                ReportDefinitionID = r.ReportDefinitionID,
                ReferenceNumber = r.ReferenceNumber,
                ReportName = r.ReportName,
                ReportCategoryID = r.ReportCategoryID,
                PurposeDesc = r.PurposeDesc,
                ReportTypeID = r.ReportTypeID,
                StoredProcedureName = r.StoredProcedureName,
                ReportTableName = r.ReportTableName,
                ReportParentId = r.ReportCategoryID.ToString(),
                ReportDefinitionName = r.ReferenceNumber + "_" + r.ReportName
            }).ToList();

            return reports;
        }
    }
}
