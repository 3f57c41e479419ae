/*
 * Rebuilds this project's lists from DataTables that Loader returns for project No: character
 * sets, texts, images, styles, regular expressions, report groups and reports, arrival trees and
 * their items, toolbars, four editor lists, roles, special rights and right dependencies. Every
 * Load method has the EventHandler shape, does nothing when Loader is null, empties its list
 * before reading, and on any failure empties it again and rethrows, so no list is left half
 * filled. Several loaders resolve numbers against lists that must already be loaded: reports need
 * ReportGroups, tree items need ArrivalTrees, Images and Projects, toolbars need ArrivalTrees,
 * editors need Libraries, and special rights need Constants. Items for all arrival trees come from
 * one call that is wired onto the first tree, and parent links are resolved only after every item
 * row is in.
 */
using System;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Framework.Utils;
using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
    public partial class CProjectInfo : CExplanationedObject, ILoadableObject, ICompileableObject, IProjectContainer, INumberedObject, INamedObject
    {
        #region Yükleme

        /// <summary>
        /// Has the (Object, EventArgs) shape so it can be hooked up as an EventHandler; Sender and
        /// e are not read. It rebuilds CharacterSets from Loader.LoadCharacterSets(No). The list is
        /// emptied before the query, so a reload never appends copies of sets that are already
        /// there.
        /// </summary>
        protected void LoadCharacterSets(Object Sender, EventArgs e)
        {
            // With no Loader there is nothing to read from, so the current list is kept as it is
            // rather than cleared.
            if (Loader == null) return;

            // The clear, the query and every Add sit inside the try. A failure anywhere, including
            // a bad cast on one row, therefore reaches the catch, which empties the list again
            // before rethrowing.
            try
            {
                // Mevcutları boşalt
                ClearCharacterSets();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadCharacterSets(No))
                {
                    // Rows are walked through DefaultView, so any Sort or RowFilter set on that
                    // view decides which rows are loaded and in what order. With none set, these
                    // are the table's current rows in stored order.
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Karakter setini yarat
                        CCharacterSetInfo CharacterSetInfo = new CCharacterSetInfo();
                        // Direct casts unbox the column value, so a DBNull in SetNo, Name,
                        // Caption, Explanation or Characters throws InvalidCastException, and the
                        // catch drops the whole list.
                        CharacterSetInfo.No = (int)Row["SetNo"];
                        CharacterSetInfo.Name = (string)Row["Name"];
                        CharacterSetInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        CharacterSetInfo.CulturalExplanations.Value = (string)Row["Explanation"];
                        // The value is unboxed as byte before the enum cast, so the column must
                        // hold a byte; an Int16 or Int32 there throws InvalidCastException even
                        // when the number would fit. CharacterCasing and TruncateType below follow
                        // the same rule, and CharacterCasing maps onto the Windows Forms enum.
                        CharacterSetInfo.CharacterType = (CCharacterType)(byte)Row["CharacterType"];
                        CharacterSetInfo.Characters = (string)Row["Characters"];
                        CharacterSetInfo.CharacterCasing = (CharacterCasing)(byte)Row["CharacterCasing"];
                        CharacterSetInfo.TruncateType = (CTruncateType)(byte)Row["TruncateType"];

                        // Listeye koy
                        CharacterSets.Add(CharacterSetInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearCharacterSets();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Same reload pattern as LoadCharacterSets, filling Texts from the TextNo, Name and Value
        /// columns.
        /// </summary>
        protected void LoadTexts(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearTexts();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadTexts(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Yazıyı yarat
                        CTextInfo TextInfo = new CTextInfo();
                        TextInfo.No = (int)Row["TextNo"];
                        TextInfo.Name = (string)Row["Name"];
                        // The text's Value column goes into CulturalCaptions; texts read no
                        // explanation column.
                        TextInfo.CulturalCaptions.Value = (string)Row["Value"];

                        // Listeye koy
                        Texts.Add(TextInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearTexts();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Same reload pattern, filling Images; each CImageInfo is created with this project as its
        /// owner. When CUtils.IsNull reports the Image column as null, no bitmap is created, but
        /// the entry is still added with its number, name and captions.
        /// </summary>
        protected void LoadImages(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearImages();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadImages(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Resmi yarat
                        CImageInfo ImageInfo = new CImageInfo(this);
                        // Unlike the Image column, these four columns are cast directly and must
                        // not be DBNull.
                        ImageInfo.No = (int)Row["ImageNo"];
                        ImageInfo.Name = (string)Row["ImageName"];
                        ImageInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        ImageInfo.CulturalExplanations.Value = (string)Row["Explanation"];

                        // Veri System.DBNull olmadığı takdirde
                        if (!CUtils.IsNull(Row["Image"]))
                        {
                            // Akım nesne kullanan bitmap yarat
                            MemoryStream ImageStream = new MemoryStream((Byte[])Row["Image"]);
                            // The memory stream stays open for the life of the image and is
                            // closed only when Image.FromStream fails. A failed decode still
                            // reaches the outer catch, which clears all images.
                            try
                            {
                                // Resmi ata - Dispose etmeden bitmap boşaltılamıyor
                                ImageInfo.Image = System.Drawing.Image.FromStream(ImageStream);
                            }
                            catch
                            {
                                // Akım nesneyi boşalt
                                ImageStream.Close();
                                // A bare throw keeps the original exception object and stack
                                // trace; the only extra step on this path is closing the stream.
                                throw;
                            }
                        }

                        // Listeye koy
                        Images.Add(ImageInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearImages();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Same reload pattern, filling AppearanceStyles. Here the row's columns are read inside
        /// CAppearanceStyleInfo.LoadFromRow, so column names and casts for styles live there, not
        /// in this method.
        /// </summary>
        protected void LoadAppearanceStyles(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearAppearanceStyles();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadAppearanceStyles(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Görünüş stilini yarat
                        CAppearanceStyleInfo AppearanceStyleInfo = new CAppearanceStyleInfo();
                        // Any exception from LoadFromRow propagates to this method's catch and
                        // drops every style loaded so far.
                        AppearanceStyleInfo.LoadFromRow(Row);

                        // Listeye koy
                        AppearanceStyles.Add(AppearanceStyleInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearAppearanceStyles();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Same reload pattern, filling RegularExpressions from ExpressionNo, ExpressionName,
        /// Caption, Explanation, Expression and Opposite.
        /// </summary>
        protected void LoadRegularExpressions(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearRegularExpressions();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadRegularExpressions(No))
                {
                    // Declared outside the loop and reassigned on each row. Every row still gets
                    // its own new instance, so entries in the list never share an object.
                    CRegularExpressionInfo nRegularExpressionInfo;
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Kayıt satırının düzenli ifadesini yarat
                        nRegularExpressionInfo = new CRegularExpressionInfo();
                        nRegularExpressionInfo.No = (int)Row["ExpressionNo"];
                        nRegularExpressionInfo.Name = (string)Row["ExpressionName"];
                        nRegularExpressionInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        nRegularExpressionInfo.CulturalExplanations.Value = (string)Row["Explanation"];
                        nRegularExpressionInfo.Expression = (string)Row["Expression"];
                        // Opposite is read as a bool column; a DBNull there throws like the other
                        // direct casts and empties the list.
                        nRegularExpressionInfo.Opposite = (bool)Row["Opposite"];

                        // Listeye koy
                        RegularExpressions.Add(nRegularExpressionInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearRegularExpressions();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Rebuilds Reports. Each report's GroupNo is resolved against ReportGroups, so
        /// LoadReportGroups must have run first. Example: a row with GroupNo 3 while ReportGroups
        /// holds only groups 1 and 2 gets null from GetByNo, the CProjectException is thrown, and
        /// the catch empties Reports, so a partial report list is never kept.
        /// </summary>
        protected void LoadReports(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearReports();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadReports(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Raporu yarat
                        CReportInfo ReportInfo = new CReportInfo();
                        // The back reference to this project is set on every report, whether or
                        // not it belongs to a group, and before the group lookup and LoadFromRow
                        // run.
                        ReportInfo.ProjectInfo = this;

                        // Grubu bul
                        if ((int)Row["GroupNo"] != 0)
                        {
                            // Raporun ait olduğu grubu bul
                            ReportInfo.GroupInfo = ReportGroups.GetByNo((int)Row["GroupNo"]);
                            // GroupNo 0 means no group and skips the lookup. A nonzero GroupNo
                            // that matches no loaded group is a data error that aborts the load of
                            // every report.
                            if (ReportInfo.GroupInfo == null) throw new CProjectException("Rapora ait grup bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "UserReport = " + ReportInfo.UserReport + Environment.NewLine + "ReportName = " + ReportInfo.Name + Environment.NewLine + "GroupNo = " + Row["GroupNo"]);
                        }

                        // Satırı yükle
                        ReportInfo.LoadFromRow(Row);

                        // Listeye koy
                        Reports.Add(ReportInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearReports();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Rebuilds ReportGroups, the list LoadReports resolves against. Each group is given the
        /// ReportGroups collection before its row is loaded. CProjectInfoHelper.PrepareGroups runs
        /// once, after the loop, so it sees the complete set of groups; if it throws, the catch
        /// empties ReportGroups as well.
        /// </summary>
        protected void LoadReportGroups(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearReportGroups();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadReportGroups(No))
                {
                    CGroupInfo GroupInfo;
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Rapor grubunu yarat
                        GroupInfo = new CGroupInfo();
                        // The owning collection is set before LoadFromRow, so the group already
                        // has it while its row is read.
                        GroupInfo.Groups = ReportGroups;
                        GroupInfo.LoadFromRow(Row);

                        // Listeye koy
                        ReportGroups.Add(GroupInfo);
                    }
                }

                // Grup alt indekslerini tamamla
                CProjectInfoHelper.PrepareGroups(ReportGroups, typeof(CReportInfo));
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearReportGroups();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Rebuilds ArrivalTrees from each tree's own columns; the items are filled later by
        /// LoadArrivalTreeItems, which is wired onto the first tree as its item-load handler. Every
        /// later tree is given the first tree's CallOnLoadItems as its OwnerCallOnLoadItems.
        /// Example: with tree rows 5, 7 and 9 in view order, tree 5 gets OnLoadItems, and trees 7
        /// and 9 get tree 5's CallOnLoadItems.
        /// </summary>
        protected void LoadArrivalTrees(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearArrivalTrees();

                // Reset to null on every call, so after a reload the master is the first tree of
                // the new table, never a tree from an earlier load.
                CArrivalTreeInfo<CArrivalTreeItemObjectType> MasterTreeInfo = null;

                // Yeniden yükle
                using (DataTable Table = Loader.LoadArrivalTrees(No))
                {
                    CArrivalTreeInfo<CArrivalTreeItemObjectType> TreeInfo;

                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Erişim ağacı parçasını yarat
                        TreeInfo = new CArrivalTreeInfo<CArrivalTreeItemObjectType>(this);
                        // Each tree is created with this project as its owner. The five columns
                        // are cast directly, so a DBNull in any of them aborts the load and
                        // empties ArrivalTrees.
                        TreeInfo.No = (int)Row["TreeNo"];
                        TreeInfo.Name = (string)Row["TreeName"];
                        TreeInfo.TreeGroupName = (string)Row["TreeGroupName"];
                        TreeInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        TreeInfo.CulturalExplanations.Value = (string)Row["Explanation"];

                        // Listeye koy
                        ArrivalTrees.Add(TreeInfo);

                        // İlk nesne bu olmalı - master parçası
                        if (MasterTreeInfo == null)
                        {
                            // The first tree in view order becomes the master, so the view's order
                            // decides which tree carries the item-load handler.
                            MasterTreeInfo = TreeInfo;

                            // Elemanları yüklemek için tetikleme gönder
                            TreeInfo.Items.OnLoadItems = new EventHandler(LoadArrivalTreeItems);
                        }
                        // Master parça bilgisi olduğu takdirde bunu da yansıt
                        else TreeInfo.Items.OwnerCallOnLoadItems = MasterTreeInfo.Items.CallOnLoadItems;
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearArrivalTrees();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Loads the items of every arrival tree in one query and puts each row into the tree named
        /// by its TreeNo. ArrivalTrees must therefore be loaded first, and so must Images and
        /// Projects when rows refer to them. Both the opening clear and the catch use
        /// ClearArrivalTreeItems, so any bad row drops the items of all trees, not only the tree
        /// that row belongs to.
        /// </summary>
        protected void LoadArrivalTreeItems(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearArrivalTreeItems();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadArrivalTreeItems(No))
                {
                    CArrivalTreeInfo<CArrivalTreeItemObjectType> TreeInfo;
                    CArrivalTreeItemInfo<CArrivalTreeItemObjectType> ItemInfo;
                    // Set per row only when the row names an object type; it is either this
                    // project or another project taken from Projects.
                    CProjectInfo ObjectProjectInfo;

                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Erişim ağacını bul
                        TreeInfo = ArrivalTrees.GetByNo((int)Row["TreeNo"]);
                        // A TreeNo with no loaded tree throws. The message takes TreeNo, ItemNo
                        // and ItemName straight from the row, because the item object has not been
                        // created yet.
                        if (TreeInfo == null) throw new CProjectException("Erişim ağacı parçasının ait olduğu erişim ağacı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeNo = " + Row["TreeNo"] + Environment.NewLine + "ItemNo = " + Row["ItemNo"] + Environment.NewLine + "ItemName = " + Row["ItemName"]);

                        // Erişim ağacı parçasını yarat
                        ItemInfo = new CArrivalTreeItemInfo<CArrivalTreeItemObjectType>(TreeInfo);
                        // LoadFromRow fills the item's own columns. The references to image,
                        // object and expressions are resolved here afterwards, because they need
                        // this project's lists.
                        ItemInfo.LoadFromRow(Row);

                        // Resmi bul
                        if ((int)Row["ImageNo"] != 0)
                        {
                            // Erişim ağacı parçasının resmini bul
                            ItemInfo.ImageInfo = Images.GetByNo((int)Row["ImageNo"]);
                            // ImageNo 0 leaves the item without an image. Any other number must
                            // exist in Images, which is why images must be loaded before tree
                            // items.
                            if (ItemInfo.ImageInfo == null) throw new CProjectException("Erişim ağacı parçasına ait resim bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeName = " + TreeInfo.Name + Environment.NewLine + "ItemName = " + ItemInfo.Name + Environment.NewLine + "ImageNo = " + Row["ImageNo"]);
                        }

                        // Nesne tipini ata
                        ItemInfo.ObjectType = (CArrivalTreeItemObjectType)(byte)Row["ObjectType"];

                        // None olması harici
                        if (ItemInfo.ObjectType != CArrivalTreeItemObjectType.None)
                        {
                            // Sıfır kontrol et
                            if ((int)Row["ObjectProjectNo"] == 0) throw new CProjectException("Erişim ağacı parçasına ait nesne tipi seçilmesine rağmen nesne projesi seçilmemiş !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeName = " + TreeInfo.Name + Environment.NewLine + "ItemName = " + ItemInfo.Name + Environment.NewLine + "ObjectType = " + ItemInfo.ObjectType);

                            // Aynı projede ise
                            ObjectProjectInfo = null;
                            // Example: while loading project 12, a row with ObjectProjectNo 12
                            // uses this project directly, and ObjectProjectNo 15 is looked up in
                            // Projects; if 15 is missing there, the load throws. Because No is
                            // checked first, this project's own objects resolve whether or not
                            // this project appears in Projects.
                            if (No == (int)Row["ObjectProjectNo"]) ObjectProjectInfo = this;
                            // Nesnelerin tutulduğu proje müşahhas projedir
                            else ObjectProjectInfo = Projects.GetByNo((int)Row["ObjectProjectNo"]);

                            // Müşahhas proje bulunamadı ise
                            if (ObjectProjectInfo == null) throw new CProjectException("Erişim ağacı parçasına ait nesne projesi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeName = " + TreeInfo.Name + Environment.NewLine + "ItemName = " + ItemInfo.Name + Environment.NewLine + "ObjectType = " + ItemInfo.ObjectType + Environment.NewLine + "ObjectProjectNo = " + Row["ObjectProjectNo"]);

                            // Sıfır kontrol et
                            if ((int)Row["ObjectNo"] == 0) throw new CProjectException("Erişim ağacı parçasına ait nesne tipi seçilmesine rağmen nesne seçilmemiş !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeName = " + TreeInfo.Name + Environment.NewLine + "ItemName = " + ItemInfo.Name + Environment.NewLine + "ObjectType = " + ItemInfo.ObjectType + Environment.NewLine + "ObjectProjectName = " + ObjectProjectInfo.Name);

                            // Nesneyi bul
                            ItemInfo.ObjectInfo = ObjectProjectInfo.GetObjectInfo(ItemInfo.ObjectType, (int)Row["ObjectNo"]);
                            // The object is found by type and number in the chosen project through
                            // GetObjectInfo. Rows with ObjectType None skip this whole block and
                            // leave ObjectInfo unset; when a type is given, both ObjectProjectNo
                            // and ObjectNo must be nonzero.
                            if (ItemInfo.ObjectInfo == null) throw new CProjectException("Erişim ağacı parçasına ait nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeName = " + TreeInfo.Name + Environment.NewLine + "ItemName = " + ItemInfo.Name + Environment.NewLine + "ObjectType = " + ItemInfo.ObjectType + Environment.NewLine + "ObjectProjectName = " + ObjectProjectInfo.Name + Environment.NewLine + "ObjectNo = " + Row["ObjectNo"]);
                        }

                        // Aktif edilebilme koşulu
                        ItemInfo.EnabledExpression = CExpressionInfo.GetExpressionInfo(this, (string)Row["EnabledExpression"], ItemInfo.EnabledExpressionMethodName);

                        // Görüntüleme koşulu
                        ItemInfo.VisibleExpression = CExpressionInfo.GetExpressionInfo(this, (string)Row["VisibleExpression"], ItemInfo.VisibleExpressionMethodName);

                        // Onay
                        ItemInfo.RequiresConfirmation = (bool)Row["RequiresConfirmation"];

                        // Kimlik doğrulama
                        ItemInfo.RequiresAuthentication = (bool)Row["RequiresAuthentication"];

                        // Listeye koy
                        TreeInfo.Items.Add(ItemInfo);
                    }
                }

                // Erişim ağacı parçalarını tamamla
                PrepareArrivalTreeItems();
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearArrivalTreeItems();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Links each item to its parent once all items are present, since a child row may come
        /// before its parent's row. The parent is looked up only in the item's own tree. Example:
        /// in tree 5, an item with ParentItemNo 4 gets tree 5's item 4; an item 4 that exists only
        /// in tree 7 does not count, and the lookup throws. ParentItemNo 0 marks a root item.
        /// </summary>
        protected void PrepareArrivalTreeItems()
        {
            // Walks every item of every tree. It has no try of its own, so when called from
            // LoadArrivalTreeItems, a missing parent lands in that method's catch and the items
            // are cleared.
            foreach (CArrivalTreeInfo<CArrivalTreeItemObjectType> TreeInfo in ArrivalTrees)
                foreach (CArrivalTreeItemInfo<CArrivalTreeItemObjectType> ItemInfo in TreeInfo.Items)
                    // Üst erişim ağacı parçası varsa
                    if (ItemInfo.ParentItemNo != 0)
                    {
                        // Erişim ağacı parçasının üst erişim ağacı parçasını bul
                        ItemInfo.ParentItemInfo = TreeInfo.Items.GetByNo(ItemInfo.ParentItemNo);
                        if (ItemInfo.ParentItemInfo == null) throw new CProjectException("Üst erişim ağacı parçası bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeName = " + TreeInfo.Name + Environment.NewLine + "ItemName = " + ItemInfo.Name + Environment.NewLine + "ParentItemNo = " + ItemInfo.ParentItemNo);
                    }
        }

        /// <summary>
        /// Rebuilds Toolbars. A toolbar may point to an arrival tree by ArrivalTreeNo, so
        /// ArrivalTrees must be loaded first. LoadFromRow runs before the tree link, so the
        /// toolbar's Name is already filled when the error message is built.
        /// </summary>
        protected void LoadToolbars(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearToolbars();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadToolbars(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Araç çubuğunu yarat
                        CToolbarInfo<CArrivalTreeInfo<CArrivalTreeItemObjectType>, CArrivalTreeItemObjectType> ToolbarInfo = new CToolbarInfo<CArrivalTreeInfo<CArrivalTreeItemObjectType>, CArrivalTreeItemObjectType>();
                        ToolbarInfo.LoadFromRow(Row);

                        // Erişim ağacını bul
                        if ((int)Row["ArrivalTreeNo"] != 0)
                        {
                            // Araç çubuğunun ait olduğu erişim ağacını bul
                            ToolbarInfo.ArrivalTreeInfo = ArrivalTrees.GetByNo((int)Row["ArrivalTreeNo"]);
                            // ArrivalTreeNo 0 leaves the toolbar without a tree. A nonzero number
                            // missing from ArrivalTrees aborts the load and empties Toolbars.
                            if (ToolbarInfo.ArrivalTreeInfo == null) throw new CProjectException("Araç çubuğuna ait erişim ağacı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ToolbarName = " + ToolbarInfo.Name + Environment.NewLine + "ArrivalTreeNo = " + Row["ArrivalTreeNo"]);
                        }

                        // Listeye koy
                        Toolbars.Add(ToolbarInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearToolbars();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Rebuilds Editors. LoadRecordListEditors, LoadWebEditors and LoadWebRecordListEditors
        /// repeat exactly these steps, each with its own loader call, target list and message text.
        /// A change to how one editor row is read has to be made in all four methods.
        /// </summary>
        protected void LoadEditors(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearEditors();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadEditors(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Editörü yarat
                        CEditorInfo EditorInfo = new CEditorInfo();
                        // EditorNo, EditorName, Caption and Explanation are cast directly and must
                        // not be DBNull.
                        EditorInfo.No = (int)Row["EditorNo"];
                        EditorInfo.Name = (string)Row["EditorName"];
                        EditorInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        EditorInfo.CulturalExplanations.Value = (string)Row["Explanation"];

                        // Kütüphaneyi bul
                        if ((int)Row["LibraryNo"] != 0)
                        {
                            // Editörün ait olduğu kütüphaneyi bul
                            EditorInfo.ClassInfo.LibraryInfo = Libraries.GetByNo((int)Row["LibraryNo"]);
                            // LibraryNo 0 leaves ClassInfo.LibraryInfo unassigned. A nonzero
                            // number must exist in Libraries, so libraries must be loaded before
                            // any of the four editor lists.
                            if (EditorInfo.ClassInfo.LibraryInfo == null) throw new CProjectException("Editöre ait kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "EditorName = " + EditorInfo.Name + Environment.NewLine + "LibraryNo = " + Row["LibraryNo"]);
                        }

                        // ClassName is set whether or not a library was assigned, so an editor can
                        // carry a class name with no library.
                        EditorInfo.ClassInfo.ClassName = (string)Row["ClassName"];

                        // Listeye koy
                        Editors.Add(EditorInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearEditors();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Same steps as LoadEditors, filling RecordListEditors from Loader.LoadRecordListEditors.
        /// </summary>
        protected void LoadRecordListEditors(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearRecordListEditors();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadRecordListEditors(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Editörü yarat
                        CEditorInfo EditorInfo = new CEditorInfo();
                        EditorInfo.No = (int)Row["EditorNo"];
                        EditorInfo.Name = (string)Row["EditorName"];
                        EditorInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        EditorInfo.CulturalExplanations.Value = (string)Row["Explanation"];

                        // Kütüphaneyi bul
                        if ((int)Row["LibraryNo"] != 0)
                        {
                            // Editörün ait olduğu kütüphaneyi bul
                            EditorInfo.ClassInfo.LibraryInfo = Libraries.GetByNo((int)Row["LibraryNo"]);
                            // Same library rule as in LoadEditors: 0 means no library, and an
                            // unknown number aborts the load and empties RecordListEditors.
                            if (EditorInfo.ClassInfo.LibraryInfo == null) throw new CProjectException("Kayıt listesi editörüne ait kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "EditorName = " + EditorInfo.Name + Environment.NewLine + "LibraryNo = " + Row["LibraryNo"]);
                        }

                        EditorInfo.ClassInfo.ClassName = (string)Row["ClassName"];

                        // Listeye koy
                        RecordListEditors.Add(EditorInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearRecordListEditors();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Same steps as LoadEditors, filling WebEditors from Loader.LoadWebEditors.
        /// </summary>
        protected void LoadWebEditors(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearWebEditors();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadWebEditors(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Editörü yarat
                        CEditorInfo EditorInfo = new CEditorInfo();
                        EditorInfo.No = (int)Row["EditorNo"];
                        EditorInfo.Name = (string)Row["EditorName"];
                        EditorInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        EditorInfo.CulturalExplanations.Value = (string)Row["Explanation"];

                        // Kütüphaneyi bul
                        if ((int)Row["LibraryNo"] != 0)
                        {
                            // Editörün ait olduğu kütüphaneyi bul
                            EditorInfo.ClassInfo.LibraryInfo = Libraries.GetByNo((int)Row["LibraryNo"]);
                            // 0 means no library; an unknown LibraryNo aborts the load and empties
                            // WebEditors.
                            if (EditorInfo.ClassInfo.LibraryInfo == null) throw new CProjectException("Web editörüne ait kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "EditorName = " + EditorInfo.Name + Environment.NewLine + "LibraryNo = " + Row["LibraryNo"]);
                        }

                        EditorInfo.ClassInfo.ClassName = (string)Row["ClassName"];

                        // Listeye koy
                        WebEditors.Add(EditorInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearWebEditors();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Same steps as LoadEditors, filling WebRecordListEditors from
        /// Loader.LoadWebRecordListEditors.
        /// </summary>
        protected void LoadWebRecordListEditors(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearWebRecordListEditors();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadWebRecordListEditors(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Editörü yarat
                        CEditorInfo EditorInfo = new CEditorInfo();
                        EditorInfo.No = (int)Row["EditorNo"];
                        EditorInfo.Name = (string)Row["EditorName"];
                        EditorInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        EditorInfo.CulturalExplanations.Value = (string)Row["Explanation"];

                        // Kütüphaneyi bul
                        if ((int)Row["LibraryNo"] != 0)
                        {
                            // Editörün ait olduğu kütüphaneyi bul
                            EditorInfo.ClassInfo.LibraryInfo = Libraries.GetByNo((int)Row["LibraryNo"]);
                            // 0 means no library; an unknown LibraryNo aborts the load and empties
                            // WebRecordListEditors.
                            if (EditorInfo.ClassInfo.LibraryInfo == null) throw new CProjectException("Web kayıt listesi editörüne ait kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "EditorName = " + EditorInfo.Name + Environment.NewLine + "LibraryNo = " + Row["LibraryNo"]);
                        }

                        EditorInfo.ClassInfo.ClassName = (string)Row["ClassName"];

                        // Listeye koy
                        WebRecordListEditors.Add(EditorInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearWebRecordListEditors();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Rebuilds Roles from plain columns. No numbers are resolved against other lists, so this
        /// loader does not depend on another list being loaded first.
        /// </summary>
        protected void LoadRoles(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearRoles();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadRoles(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Yetki kimliğini yarat
                        CRoleInfo RoleInfo = new CRoleInfo();
                        RoleInfo.No = (int)Row["RoleNo"];
                        RoleInfo.Name = (string)Row["RoleName"];
                        RoleInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        RoleInfo.CulturalExplanations.Value = (string)Row["Explanation"];
                        // PositiveAuthority is a bool column; a DBNull there throws and drops
                        // every role.
                        RoleInfo.PositiveAuthority = (bool)Row["PositiveAuthority"];

                        // Listeye koy
                        Roles.Add(RoleInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearRoles();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Rebuilds SpecialRights. A right may refer to a constant by ConstantNo, so Constants must
        /// be loaded first.
        /// </summary>
        protected void LoadSpecialRights(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearSpecialRights();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadSpecialRights(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Özel hakkı yarat
                        CSpecialRightInfo SpecialRightInfo = new CSpecialRightInfo();
                        SpecialRightInfo.No = (int)Row["RightNo"];
                        SpecialRightInfo.Name = (string)Row["RightName"];
                        SpecialRightInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        SpecialRightInfo.CulturalExplanations.Value = (string)Row["Explanation"];
                        // DataType, ValueType, Required and RightType are all unboxed as byte
                        // before the enum cast, so those columns must hold byte values.
                        SpecialRightInfo.DataType = (CDataType)(byte)Row["DataType"];
                        SpecialRightInfo.DataSize = (int)Row["DataSize"];
                        SpecialRightInfo.ValueType = (CParameterValueType)(byte)Row["ValueType"];
                        // An empty DefaultValue skips SetDefaultValue, so the right keeps whatever
                        // default it was created with. The column is cast to string first, so a
                        // DBNull throws instead of being treated as empty. DataType, DataSize and
                        // ValueType are already set when SetDefaultValue is called.
                        if (!string.IsNullOrEmpty((string)Row["DefaultValue"])) SpecialRightInfo.SetDefaultValue((string)Row["DefaultValue"]);

                        // Sabiti bul
                        if ((int)Row["ConstantNo"] != 0)
                        {
                            // Özel hakka ait sabiti bul
                            SpecialRightInfo.ConstantInfo = Constants.GetByNo((int)Row["ConstantNo"]);
                            // ConstantNo 0 means no constant. An unknown number aborts the load
                            // and empties SpecialRights.
                            if (SpecialRightInfo.ConstantInfo == null) throw new CProjectException("Özel hakka ait sabit bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "RightName = " + SpecialRightInfo.Name + Environment.NewLine + "ConstantNo = " + Row["ConstantNo"]);
                        }

                        SpecialRightInfo.DisplayWidth = (int)Row["DisplayWidth"];
                        SpecialRightInfo.Required = (CRequirementType)(byte)Row["Required"];
                        SpecialRightInfo.Active = (bool)Row["Active"];
                        SpecialRightInfo.CanBePassive = (bool)Row["CanBePassive"];
                        SpecialRightInfo.RightType = (CSpecialRightType)(byte)Row["RightType"];

                        // Listeye koy
                        SpecialRights.Add(SpecialRightInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearSpecialRights();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        /// <summary>
        /// Rebuilds RightDependencies. Each row links a source object to a target object, and both
        /// are found through GetObjectInfo by type, number and sub number. A row whose source or
        /// target cannot be found aborts the load and empties the list, so the lists GetObjectInfo
        /// searches must be filled first.
        /// </summary>
        protected void LoadRightDependencies(Object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Mevcutları boşalt
                ClearRightDependencies();

                // Yeniden yükle
                using (DataTable Table = Loader.LoadRightDependencies(No))
                {
                    foreach (DataRowView Row in Table.DefaultView)
                    {
                        // Hak bağımlılığını yarat
                        CRightDependencyInfo RightDependencyInfo = new CRightDependencyInfo();

                        // Araştırılan nesneyi ata
                        RightDependencyInfo.SourceObjectType = (CRightObjectType)(byte)Row["SourceObjectType"];
                        // The type is stored on the dependency first, and the lookup then uses
                        // that stored type together with the row's object number and sub number.
                        RightDependencyInfo.SourceObject = GetObjectInfo(RightDependencyInfo.SourceObjectType, (int)Row["SourceObjectNo"], (int)Row["SubSourceObjectNo"]);
                        if (RightDependencyInfo.SourceObject == null) throw new CProjectException("Hak bağımlılığına ait kaynak nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "SourceObjectType = " + RightDependencyInfo.SourceObjectType + Environment.NewLine + "SourceObjectNo = " + Row["SourceObjectNo"] + Environment.NewLine + "SubSourceObjectNo = " + Row["SubSourceObjectNo"]);

                        // Bağımlı nesneyi ata
                        RightDependencyInfo.TargetObjectType = (CRightObjectType)(byte)Row["TargetObjectType"];
                        // The target is resolved the same way as the source, from its own type,
                        // number and sub number columns; each of the two lookups has its own
                        // not-found error.
                        RightDependencyInfo.TargetObject = GetObjectInfo(RightDependencyInfo.TargetObjectType, (int)Row["TargetObjectNo"], (int)Row["SubTargetObjectNo"]);
                        if (RightDependencyInfo.TargetObject == null) throw new CProjectException("Hak bağımlılığına ait hedef nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TargetObjectType = " + RightDependencyInfo.TargetObjectType + Environment.NewLine + "TargetObjectNo = " + Row["TargetObjectNo"] + Environment.NewLine + "SubTargetObjectNo = " + Row["SubTargetObjectNo"]);

                        // Kullanıcı doğrudan erişebilir mi
                        RightDependencyInfo.UserAccessible = (bool)Row["UserAccessible"];

                        // Listeye koy
                        RightDependencies.Add(RightDependencyInfo);
                    }
                }
            }
            catch (Exception Exception)
            {
                // Tüm yüklenenleri terk et
                ClearRightDependencies();

                // Hatayı aynen ilet
                throw Exception;
            }
        }

        #endregion
    }
}
