/*
 * Loads the importer catalogue from APIFieldList.xml in the application's base directory and
 * drives three chained selections: the importer picks the field list, the field picks the param
 * list, and the param decides whether the default-value input shows. The add handler validates the
 * inputs, checks for repeats, appends one or two mapping records to a shared list and re-renders
 * that whole list as indented JSON. Clearing replaces the list, so numbering restarts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Xml.Serialization;
using ImporterJSONGenerator;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Filled once at construction; its Field and Param instances are the same objects the
        /// lists return as SelectedItem.
        /// </summary>
        private Importers xmlData;
        /// <summary>
        /// Grows with each add and is serialized in full on every refresh.
        /// </summary>
        List<OuputObjectList> outputlist = new List<OuputObjectList>();
        public MainWindow()
        {
            InitializeComponent();
            // Must run before PopulateImporter, which reads xmlData.
            DeseralizeXMLDataset();
            PopulateImporter();
        }

        private void PopulateImporter()
        {
            targetImporter.ItemsSource = xmlData.Importer;
            targetImporter.DisplayMemberPath = "Type";
        }

        private void DeseralizeXMLDataset()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Importers));
            using TextReader reader = new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "APIFieldList.xml"));
            xmlData = (Importers)serializer.Deserialize(reader);
        }

        private void targetImporter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // AddedItems is empty when a selection is cleared, so the field list then keeps its
            // previous items.
            if (e.AddedItems.Count > 0)
                targetfield.ItemsSource = (e.AddedItems[0] as Importer).Field;
        }

        private void targetfield_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
                targetattribute.ItemsSource = (e.AddedItems[0] as Field).Param;
        }

        private void targetattribute_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
                defaultVisibility.Visibility = (e.AddedItems[0] as Param).DefaultAllowed.Equals("true") ? Visibility.Visible : Visibility.Hidden;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            StringBuilder str = new StringBuilder();
            // Messages are collected so every missing input is reported in one dialog.
            if (string.IsNullOrEmpty(sourceTextbox.Text))
                str.AppendLine("Source column name cannot be empty");
            if (targetImporter.SelectedIndex == -1)
                str.AppendLine("Target importer cannot be empty");
            if (targetfield.SelectedIndex == -1)
                str.AppendLine("Target field cannot be empty");
            if (targetattribute.SelectedIndex == -1)
                str.AppendLine("Target attribute cannot be empty");
            if (!string.IsNullOrEmpty(str.ToString()))
            {
                MessageBox.Show(str.ToString(), "Error", MessageBoxButton.OK);
                return;
            }
            // Either -1 for a repeat on a single-valued field, or the number of earlier mappings
            // for the same field and param, which becomes the index in the target path.
            int mappingValidation = CheckMappingValidation();
            if (mappingValidation == -1)
            {
                MessageBox.Show("Select Clio field does not support multiple mappings", "Error", MessageBoxButton.OK);
                return;
            }
            OuputObjectList obj;
            Field itemvalue = targetfield.SelectedItem as Field;
            Param itemparamvalue = targetattribute.SelectedItem as Param;
            // Custom field values yield two records: the param with its default, and the source
            // column feeding the value.
            if (itemvalue.Type != "custom_field_values")
            {
                obj = TargetfieldNotCustomField(mappingValidation, itemvalue, itemparamvalue);
                outputlist.Add(obj);
            }
            else
            {
                obj = TargetfieldCustomFieldMapping(mappingValidation, itemvalue, itemparamvalue);
                outputlist.Add(obj);
                obj = TargetfieldCustomFieldColumnMapping(mappingValidation, itemvalue, itemparamvalue);
                outputlist.Add(obj);
            }
            RefreshJSON();
        }

        private OuputObjectList TargetfieldNotCustomField(int counter, Field item, Param itemparam)
        {
            OuputObjectList obj;
            // Only the exact text "false" gives an unindexed path; with field "phone", param
            // "number" and counter 2 this gives "phone.number", else "phone[2].number".
            if (item.Multi == "false")
                obj = new OuputObjectList() { to = string.Format("{0}.{1}", item.Type, itemparam.Type), from = sourceTextbox.Text.Trim(), fieldvalue = item, paramvalue = itemparam };
            else
                obj = new OuputObjectList() { to = string.Format("{0}[{1}].{2}", item.Type, counter, itemparam.Type), from = sourceTextbox.Text.Trim(), fieldvalue = item, paramvalue = itemparam };
            // The default is copied only when its input is visible; otherwise it stays "".
            if (defaultVisibility.Visibility == Visibility.Visible)
                obj.default_value = defaultValue.Text.Trim();
            return obj;
        }

        private OuputObjectList TargetfieldCustomFieldMapping(int counter, Field item, Param itemparam)
        {
            // A null from serializes as JSON null, and the default is taken whatever the input's
            // visibility.
            return new OuputObjectList() { to = string.Format("{0}[{1}].{2}", item.Type, counter, itemparam.Type), from = null, default_value = defaultValue.Text.Trim(), fieldvalue = item, paramvalue = itemparam };
        }

        private OuputObjectList TargetfieldCustomFieldColumnMapping(int counter, Field item, Param itemparam)
        {
            // Without fieldvalue or paramvalue, this record is never counted by
            // CheckMappingValidation; with counter 0 it targets "custom_field_values[0].value".
            return new OuputObjectList() { to = string.Format("{0}[{1}].value", item.Type, counter), from = sourceTextbox.Text.Trim() };
        }

        private void RefreshJSON()
        {
            selectedList.Text = Newtonsoft.Json.JsonConvert.SerializeObject(outputlist, Newtonsoft.Json.Formatting.Indented);
        }

        private int CheckMappingValidation()
        {
            // Field and Param don't override equality here, so == compares the exact selected
            // instances.
            var result = outputlist.Where(obj => obj.fieldvalue == (targetfield.SelectedItem as Field) && obj.paramvalue == (targetattribute.SelectedItem as Param));
            // For a multi field with two earlier matches this returns 2, so the new path uses
            // index 2.
            if (result.Count() > 0 && (targetfield.SelectedItem as Field).Multi == "false")
                return -1;
            return result.Count();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The text is cleared directly, and later adds restart indexing from 0.
            outputlist = new List<OuputObjectList>();
            selectedList.Text = string.Empty;
        }
    }
}
