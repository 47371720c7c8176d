/*
 * Ties objects to one named classification set in a drawing database and answers classification
 * questions about them. Init must run first: it finds or creates the set's definition and keeps
 * its id, which GetClassificationName and IsClassified then read. Each method works inside its own
 * transaction. On failure the exception is passed to GlobalFunctions.arx_exception, the
 * transaction is committed and the exception is thrown again.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using Classification = Autodesk.Aec.DatabaseServices.Classification;
    using ClassificationCollection = Autodesk.Aec.DatabaseServices.ClassificationCollection;
    using ClassificationDefinition = Autodesk.Aec.DatabaseServices.ClassificationDefinition;
    using Database = Autodesk.AutoCAD.DatabaseServices.Database;
    using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
    using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;
    using Transaction = Autodesk.AutoCAD.DatabaseServices.Transaction;

    public class AecSpaceOffsetClassification
    {
        /// <summary>
        /// Id of the classification definition chosen by Init and read by the other methods.
        /// </summary>
        private ObjectId classificationDefinitionId;

        public void Init(Database database, Assembly assembly, CultureInfo culture, string resBaseName, string classificationSetName)
        {
            Transaction t = database.TransactionManager.StartTransaction();
            try
            {
                ObjectId idDefinition = ObjectId.Null;
                // Scans every object in the database, and the loop does not stop at a match, so if
                // several definitions share the name, the last one found is used.
                foreach (ObjectId id in database.ObjectIds)
                {
                    ClassificationDefinition found = t.GetObject(id, OpenMode.ForRead) as ClassificationDefinition;
                    if (found != null && found.Name == classificationSetName)
                        idDefinition = id;
                }

                // No definition with that name exists yet, so one is created and filled with one
                // classification per resource entry.
                if (idDefinition.IsNull)
                {
                    ClassificationDefinition definition = new ClassificationDefinition();
                    definition.Name = classificationSetName;
                    idDefinition = database.Add(definition);

                    // The resource set is loaded for the given culture, created if needed and
                    // falling back to parent cultures. Each entry's key becomes the
                    // classification's AlternateName and its value becomes the Name.
                    ResourceSet table = new ResourceManager(resBaseName, assembly).GetResourceSet(culture, true, true);
                    foreach (DictionaryEntry entry in table)
                    {
                        Classification classification = new Classification();
                        classification.AlternateName = (string)entry.Key;
                        classification.Name = (string)entry.Value;
                        definition.Add(database.Add(classification));
                    }
                }

                classificationDefinitionId = idDefinition;

                t.Commit();
            }
            catch (System.Exception e)
            {
                GlobalFunctions.arx_exception(e);
                t.Commit();
                throw e;
            }
        }

        /// <summary>
        /// Returns the AlternateName of the classification the object has under the stored
        /// definition, or an empty string when it has none. The object must open as an Aec entity,
        /// otherwise the cast throws.
        /// </summary>
        public string GetClassificationName(ObjectId objId)
        {
            if (objId.IsNull)
                throw new ArgumentNullException();

            Transaction t = objId.Database.TransactionManager.StartTransaction();
            try
            {
                Autodesk.Aec.DatabaseServices.Entity entity =
                    (Autodesk.Aec.DatabaseServices.Entity)t.GetObject(objId, OpenMode.ForRead);

                ObjectId idClassification = ClassificationDefinition.GetClassification(entity, classificationDefinitionId);

                if (idClassification.IsNull)
                {
                    t.Commit();
                    return string.Empty;
                }

                Autodesk.Aec.DatabaseServices.Classification classification =
                    (Autodesk.Aec.DatabaseServices.Classification)t.GetObject(idClassification, OpenMode.ForRead);

                string name = classification.AlternateName;

                t.Commit();

                return name;
            }
            catch (System.Exception e)
            {
                GlobalFunctions.arx_exception(e);
                t.Commit();
                throw e;
            }
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public bool IsClassified(ObjectId objId, string classificationName)
        {
            if (objId.IsNull)
                throw new ArgumentNullException();

            // An empty name is rejected with the same exception as a null id.
            if (classificationName.Length == 0)
                throw new ArgumentNullException();

            Transaction t = objId.Database.TransactionManager.StartTransaction();
            try
            {
                ClassificationDefinition definition =
                    (ClassificationDefinition)t.GetObject(classificationDefinitionId, OpenMode.ForRead);

                // The name is looked up in the stored definition and wrapped in a one-item
                // collection, because the static IsClassified check takes a collection.
                ObjectId idClassification = definition.GetClassification(classificationName);

                ClassificationCollection classifications = new ClassificationCollection();
                classifications.Add(idClassification);

                bool classified = ClassificationDefinition.IsClassified(objId, classifications);

                t.Commit();

                return classified;
            }
            catch (System.Exception e)
            {
                GlobalFunctions.arx_exception(e);
                t.Commit();
                throw e;
            }
        }

        /// <summary>
        /// Exposes the definition id chosen by Init.
        /// </summary>
        public ObjectId ClassificationDefinitionID
        {
            get { return classificationDefinitionId; }
        }
    }
}
