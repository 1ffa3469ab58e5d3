using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace IO.Swagger.Model {
    /// <summary>
    /// ManufacturerModel
    /// </summary>
    public class ManufacturerModel {
    /// <summary>
    /// Gets or Sets ManufacturerId
    /// </summary>
    [JsonProperty(PropertyName = "ManufacturerId")]
    public int? ManufacturerId { get; set; }

    /// <summary>
    /// Gets or Sets ManufacturerName
    /// </summary>
    [JsonProperty(PropertyName = "ManufacturerName")]
    public string ManufacturerName { get; set; }

    /// <summary>
    /// Gets or Sets ManufacturerEmail
    /// </summary>
    [JsonProperty(PropertyName = "ManufacturerEmail")]
    public string ManufacturerEmail { get; set; }

    /// <summary>
    /// Gets or Sets ManufacturerWebsite
    /// </summary>
    [JsonProperty(PropertyName = "ManufacturerWebsite")]
    public string ManufacturerWebsite { get; set; }

    /// <summary>
    /// Gets or Sets ManufacturerContactName
    /// </summary>
    [JsonProperty(PropertyName = "ManufacturerContactName")]
    public string ManufacturerContactName { get; set; }

    /// <summary>
    /// Gets or Sets ManufacturerContactEmail
    /// </summary>
    [JsonProperty(PropertyName = "ManufacturerContactEmail")]
    public string ManufacturerContactEmail { get; set; }

    /// <summary>
    /// Gets or Sets ManufacturerRecordStatus
    /// </summary>
    [JsonProperty(PropertyName = "ManufacturerRecordStatus")]
    public int? ManufacturerRecordStatus { get; set; }

    /// <summary>
    /// Gets or Sets ManufacturerRowVersion
    /// </summary>
    [JsonProperty(PropertyName = "ManufacturerRowVersion")]
    public byte[] ManufacturerRowVersion { get; set; }

    /// <summary>
    /// Gets or Sets ImportRowNumber
    /// </summary>
    [JsonProperty(PropertyName = "ImportRowNumber")]
    public int? ImportRowNumber { get; set; }

    /// <summary>
    /// Gets or Sets ManufacturerAddresses
    /// </summary>
    [JsonProperty(PropertyName = "ManufacturerAddresses")]
    public List<AddressModel> ManufacturerAddresses { get; set; }

    /// <summary>
    /// Gets or Sets ContactCell
    /// </summary>
    [JsonProperty(PropertyName = "ContactCell")]
    public PhoneModel ContactCell { get; set; }

    /// <summary>
    /// Gets or Sets ContactFax
    /// </summary>
    [JsonProperty(PropertyName = "ContactFax")]
    public PhoneModel ContactFax { get; set; }

    /// <summary>
    /// Gets or Sets ContactPhone
    /// </summary>
    [JsonProperty(PropertyName = "ContactPhone")]
    public PhoneModel ContactPhone { get; set; }

    /// <summary>
    /// Gets or Sets Phone
    /// </summary>
    [JsonProperty(PropertyName = "Phone")]
    public PhoneModel Phone { get; set; }

    /// <summary>
    /// Gets or Sets Fax
    /// </summary>
    [JsonProperty(PropertyName = "Fax")]
    public PhoneModel Fax { get; set; }

    /// <summary>
    /// Gets or Sets ManufacturerNotes
    /// </summary>
    [JsonProperty(PropertyName = "ManufacturerNotes")]
    public List<NoteModel> ManufacturerNotes { get; set; }

    /// <summary>
    /// Gets or Sets CustomFields
    /// </summary>
    [JsonProperty(PropertyName = "CustomFields")]
    public List<DcfValueModel> CustomFields { get; set; }

    /// <summary>
    /// Gets or Sets AttachmentIdsToAdd
    /// </summary>
    [JsonProperty(PropertyName = "AttachmentIdsToAdd")]
    public List<int?> AttachmentIdsToAdd { get; set; }

    /// <summary>
    /// Gets or Sets AttachmentIdsToDelete
    /// </summary>
    [JsonProperty(PropertyName = "AttachmentIdsToDelete")]
    public List<int?> AttachmentIdsToDelete { get; set; }

    /// <summary>
    /// Gets or Sets AttachmentNames
    /// </summary>
    [JsonProperty(PropertyName = "AttachmentNames")]
    public List<KeyValuePairOfInt32AndString> AttachmentNames { get; set; }

    /// <summary>
    /// Gets or Sets HasAttachment
    /// </summary>
    [JsonProperty(PropertyName = "HasAttachment")]
    public bool? HasAttachment { get; set; }

    /// <summary>
    /// Get the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()  {
        // Multi-line debug dump of every property in declaration order. Null references and unset
        // nullables print as empty text after the label.
        var sb = new StringBuilder();
        sb.Append("class ManufacturerModel {\n");
        sb.Append("  ManufacturerId: ").Append(ManufacturerId).Append("\n");
        sb.Append("  ManufacturerName: ").Append(ManufacturerName).Append("\n");
        sb.Append("  ManufacturerEmail: ").Append(ManufacturerEmail).Append("\n");
        sb.Append("  ManufacturerWebsite: ").Append(ManufacturerWebsite).Append("\n");
        sb.Append("  ManufacturerContactName: ").Append(ManufacturerContactName).Append("\n");
        sb.Append("  ManufacturerContactEmail: ").Append(ManufacturerContactEmail).Append("\n");
        sb.Append("  ManufacturerRecordStatus: ").Append(ManufacturerRecordStatus).Append("\n");
        // Prints System.Byte[] rather than the row version bytes.
        sb.Append("  ManufacturerRowVersion: ").Append(ManufacturerRowVersion).Append("\n");
        sb.Append("  ImportRowNumber: ").Append(ImportRowNumber).Append("\n");
        // Lists such as addresses, notes, custom fields and attachment ids print only their type
        // name, not their items or count.
        sb.Append("  ManufacturerAddresses: ").Append(ManufacturerAddresses).Append("\n");
        // Each PhoneModel is expanded by its own ToString with no added indentation. With five
        // phone slots set, five nested blocks appear in a row, so reading the dump relies on the
        // labels.
        sb.Append("  ContactCell: ").Append(ContactCell).Append("\n");
        sb.Append("  ContactFax: ").Append(ContactFax).Append("\n");
        sb.Append("  ContactPhone: ").Append(ContactPhone).Append("\n");
        sb.Append("  Phone: ").Append(Phone).Append("\n");
        sb.Append("  Fax: ").Append(Fax).Append("\n");
        sb.Append("  ManufacturerNotes: ").Append(ManufacturerNotes).Append("\n");
        sb.Append("  CustomFields: ").Append(CustomFields).Append("\n");
        sb.Append("  AttachmentIdsToAdd: ").Append(AttachmentIdsToAdd).Append("\n");
        sb.Append("  AttachmentIdsToDelete: ").Append(AttachmentIdsToDelete).Append("\n");
        // AttachmentNames pairs an int? key with a string value, but only the list's type name
        // appears here.
        sb.Append("  AttachmentNames: ").Append(AttachmentNames).Append("\n");
        sb.Append("  HasAttachment: ").Append(HasAttachment).Append("\n");
        sb.Append("}\n");
        return sb.ToString();
    }
  
    /// <summary>
    /// Get the JSON string presentation of the object
    /// </summary>
    /// <returns>JSON string presentation of the object</returns>
    public string ToJson() {
        // Indented JSON using the attribute names. Lists are written element by element, entries
        // of the List<int?> id lists may be null, and the byte[] row version becomes a Base64
        // string.
        return JsonConvert.SerializeObject(this, Formatting.Indented);
    }
}
}
