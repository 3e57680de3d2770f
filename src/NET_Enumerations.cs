/*
 * Values passed to the native toolkit to choose information kinds and operation rules, plus the
 * internal notification kinds behind the progress events. Enums marked Flags are combined with
 * bitwise OR; in CalculateRule and UploadRule the high 16 bits hold control rules and the low 16
 * bits hold modes or object areas. UploadRule.urAll, 0xFFF3FFFF, sets every bit except 0x00040000
 * and 0x00080000, the two tolerate flags, and urIncludeProfile, 0xF0, equals the four Manu flags
 * ORed together. CatalogKind.ckBothCoreAndUser equals ckCore OR ckUser, and ckReadOnly adds the
 * top bit to either.
 */
using System;

namespace Belrilor.BrickInterop.CanOpen
{
    #region predefined simple enums
    /// <summary>
    /// AddNodeRule values to be used with 
    /// <see cref="CoBrProject.AddNode">AddNode methods</see>.
    /// </summary>
    [Flags]
    public enum AddNodeRule
    {
        /// <summary>
        /// Record in slave assignment list is kept at AddNode even if the 
        /// record refers to DeviceType = 0 in slave assignmentlist (0x1F81).
        /// </summary>
        arAllowEmptyDevice = 0x00040000
    }

    /// <summary>
    /// Values defining the Denotation and/or EDS-Attribute.
    /// </summary>
    [Flags]
    public enum AttributeKind
    {
        /// <summary>
        /// Convenience value to use all possible bits.
        /// </summary>
        akAll = ~0,
        /// <summary>
        /// Auto creation of PDOs.
        /// </summary>
        akAutoCreate = 0x00200000,
        /// <summary>
        /// Object is flagged as changed(modified) since last generation.
        /// </summary>
        akChanged = 0x00020000,
        /// <summary>
        /// Object is flagged as unchanged.
        /// </summary>
        akUnChanged = 0x00010000,
        /// <summary>
        /// AccessType: wo
        /// </summary>
        akWriteOnly = 0x0040,
        /// <summary>
        /// AccessType: ro
        /// </summary>
        akReadOnly = 0x0020,
        /// <summary>
        /// AccessType: rw
        /// </summary>
        akReadWrite = 0x0010,
        /// <summary>
        /// Object is mapped and flagged active.
        /// </summary>
        akMappedActive = 0x0008,
        /// <summary>
        /// Object is mapped or flagged active.
        /// </summary>
        akMapped = 0x0004,
        /// <summary>
        /// Object is mappable.
        /// </summary>
        akMappable = 0x0002,
        /// <summary>
        /// Object is not mappable.
        /// </summary>
        akNotMappable = 0x0001,
    }

    /// <summary>
    /// CalculateRule values to be used with 
    /// <see cref="CoBrProject.Calculate">Calculate method</see>.
    /// </summary>
    [Flags]
    public enum CalculateRule
    {
        /// <summary>
        /// fill in value in object slave assignment on node (NMT_SlaveAssignment_REC.wNoOfSlaveDevices)
        /// </summary>
        crFillISlaveAssign = 0x00200000,
        /// <summary>
        /// Convenience value to use all possible bits.
        /// </summary>
        crAll = unchecked((Int32)0xFFFF0000),
        /// <summary>
        /// Fill in consumer heartbeat times for new added nodes.
        /// </summary>
        crFillInConsHeartbeat = 0x00100000,
        /// <summary>
        /// Check unused and transmitted PDOs. Clear all PDOs which are not
        /// necessary (cob-id and transmission type).
        /// </summary>
        crClearAllUnusedPDOs = 0x00020000,
        /// <summary>
        /// Check unused and transmitted PDOs. Clear all PDOs which are not
        /// necessary (only relevant for transmitted PDOs cob-id and transmission
        /// type but include user TPDO with Tx = 255).
        /// </summary>
        crClearUnusedPDOs = 0x00010000,
        /// <summary>
        /// Indicate the progress of the calculation.
        /// </summary>
        crManual = 0x0002,
        /// <summary>
        /// Default mode.
        /// </summary>
        crAutomatic = 0x0001
    }

    /// <summary>
    /// Flags to be used with GetCatalog()
    /// </summary>
    public enum CatalogKind
    {
        /// <summary>
        /// Read only flag may only be OR'ed other flags.
        /// </summary>
        ckReadOnly = unchecked((Int32)0x80000000),
        /// <summary>
        /// Both catalogs shall be used.
        /// </summary>
        ckBothCoreAndUser = 3,
        /// <summary>
        /// User catalog shall be used.
        /// </summary>
        ckUser = 2,
        /// <summary>
        /// Core catalog shall be used.
        /// </summary>
        ckCore = 1,
    }

    /// <summary>
    /// Enum Datatype.
    /// </summary>
    public enum Datatype
    {
        /// <summary>
        /// 64 BIT UNSIGNED
        /// </summary>
        dtUNSIGNED64 = 0x1B,
        /// <summary>
        /// 56 BIT UNSIGNED
        /// </summary>
        dtUNSIGNED56 = 0x1A,
        /// <summary>
        /// 48 BIT UNSIGNED
        /// </summary>
        dtUNSIGNED48 = 0x19,
        /// <summary>
        /// 40 BIT UNSIGNED
        /// </summary>
        dtUNSIGNED40 = 0x18,
        /// <summary>
        /// 24 BIT UNSIGNED
        /// </summary>
        dtUNSIGNED24 = 0x16,
        /// <summary>
        /// 64 BIT INTEGER
        /// </summary>
        dtINTEGER64 = 0x15,
        /// <summary>
        /// 56 BIT INTEGER
        /// </summary>
        dtINTEGER56 = 0x14,
        /// <summary>
        /// 48 BIT INTEGER
        /// </summary>
        dtINTEGER48 = 0x13,
        /// <summary>
        /// 40 BIT INTEGER
        /// </summary>
        dtINTEGER40 = 0x12,
        /// <summary>
        /// 24 BIT INTEGER
        /// </summary>
        dtINTEGER24 = 0x10,
        /// <summary>
        /// 32 BIT FLOATING POINT (IEEE)
        /// </summary>
        dtREAL32 = 0x08,
        /// <summary>
        /// 32 BIT UNSIGNED
        /// </summary>
        dtUNSIGNED32 = 0x07,
        /// <summary>
        /// 16 BIT UNSIGNED
        /// </summary>
        dtUNSIGNED16 = 0x06,
        /// <summary>
        /// 8 BIT UNSIGNED
        /// </summary>
        dtUNSIGNED8 = 0x05,
        /// <summary>
        /// 32 BIT INTEGER
        /// </summary>
        dtINTEGER32 = 0x04,
        /// <summary>
        /// 16 BIT INTEGER
        /// </summary>
        dtINTEGER16 = 0x03,
        /// <summary>
        /// 8 BIT INTEGER
        /// </summary>
        dtINTEGER8 = 0x02,
        /// <summary>
        /// BOOLEAN
        /// </summary>
        dBOOLEAN = 0x01,
    }

    /// <summary>
    /// Kind of device information retrieved.
    /// Not all information requested for all files. E.g. dcHeartbeat does not support 1017h.
    /// </summary>
    public enum DeviceInfoKind
    {
        /// <summary>
        /// EDS of OUR devices only.
        /// </summary>
        diEDS = 100,
        /// <summary>
        /// LB + byte
        /// </summary>
        diSlaveAssignmentLB = 7,
        /// <summary>
        /// SYNC CAN
        /// </summary>
        diSyncCAN = 262,
        /// <summary>
        /// Cycle time in µs, sync window length in µs.
        /// </summary>
        diSync = 6,
        /// <summary>
        /// Producer heartbeat time in ms, consumer heartbeat time including time-out factor.
        /// Up to 16 time values. MSB nodeId, LSB-time in ms.
        /// </summary>
        diHeartbeat254 = 133,
        /// <summary>
        /// Producer heartbeat time in ms, consumer heartbeat time including time-out factor.
        /// Up to 16 time values. MSB nodeId, LSB-time in ms.
        /// </summary>
        diHeartbeat = 5,
        /// <summary>
        /// Guard Timer in as 1 ms, life time factor of the guard time.
        /// </summary>
        diNodeGuarding = 4,
        /// <summary>
        /// General purpose device information kind return IsMandatoryNotOptional ONLY.
        /// </summary>
        diGeneral = 0
    }

    /// <summary>
    /// Flags used for errors. Define the type of error.
    /// </summary>
    public enum ErrorContextKind
    {
        /// <summary>
        /// Link to *oState.
        /// </summary>
        ecObjectLink = 0x0B,
        /// <summary>
        /// Devicetype in wDeviceKey.
        /// </summary>
        ecDeviceKey = 0x0A,
        /// <summary>
        /// Application profile has wrong version.
        /// </summary>
        ecCiAprofile = 0x09,
        /// <summary>
        /// COBID in dwNODEID.
        /// </summary>
        ecCOBID = 0x08,
        /// <summary>
        /// Network Wide Variable datatype in wNWVdatatype.
        /// </summary>
        ecNWVdatatype = 0x07,
        /// <summary>
        /// PI type.
        /// </summary>
        ecPItype = 0x06,
        /// <summary>
        /// RxTx, PDO-Number in dwNODEID in dwPDO.
        /// </summary>
        ecPDOmapp = 0x05,
        /// <summary>
        /// RxTx, PDO-Number in dwNODEID in dwPDO.
        /// </summary>
        ecPDOCOBID = 0x04,
        /// <summary>
        /// RxTx, PDO-Number in dwNODEID in dwPDO
        /// </summary>
        ecPDO = 0x03,
        /// <summary>
        /// RxTx, PDO type.
        /// </summary>
        ecPDOtype = 0x02,
        /// <summary>
        /// Main=dwMainPR, Sub=dwSubPR
        /// </summary>
        ecObject = 0x01,
        /// <summary>
        /// No error.
        /// </summary>
        ecEmpty = 0x00,
    }

    /// <summary>
    /// Kind of file information reqested;
    /// </summary>
    public enum FileInfoKind
    {
        /// <summary>
        /// EDS of our devices only.
        /// </summary>
        fiEDS = 100,
    }

    /// <summary>
    /// GenerateRule values to be used with 
    /// <see cref="CoBrProject.Generate">Generate method</see>.
    /// </summary>
    [Flags]
    public enum GenerateRule
    {
        /// <summary>
        /// No special generation rules.
        /// </summary>
        None = 0x0000
    }

    /// <summary>
    /// With no access modifier this enum is internal. NotificationEventArgs.Kind has this type, and
    /// each wrapper's ProcessEvent compares it with the one kind it turns into a public progress
    /// event.
    /// </summary>
    enum NotificationKind
    {
        /// <summary>
        /// This kind and the next pair by name with ProjectServer's CloneProjectProgress and
        /// OpenProjectProgress events.
        /// </summary>
        nkCloneProjectProgress = 50,
        nkOpenProjectProgress = 49,
        /// <summary>
        /// CatalogServer.ProcessEvent turns this kind into AddDeviceProgress.
        /// </summary>
        nkAddDeviceProgress = 33,
        /// <summary>
        /// Shared by Node and ImportedDevice: both ProcessEvent methods check for it and raise
        /// their own GetObjectListProgress.
        /// </summary>
        nkGetObjectListProgress = 17,
        /// <summary>
        /// Leading zeros are plain decimal in C#, so 04 is 4; this kind and the next three pair by
        /// name with Project's progress events.
        /// </summary>
        nkClearLinksProgress = 04,
        nkUploadProgress = 03,
        nkGenerateProgress = 02,
        nkCalculateProgress = 01,
        /// <summary>
        /// Zero is the default of any enum field, so an uninitialized NotificationKind reads as
        /// nkUnknown, which none of the ProcessEvent methods here handle.
        /// </summary>
        nkUnknown = 00
    }

    /// <summary>
    /// Combination of values to be selected with methodObjList.
    /// </summary>
    [Flags]
    public enum ObjectKind
    {
        /// <summary>
        /// 0x0000..0x9FFF.
        /// </summary>
        okAll = 0x00FF,
        /// <summary>
        /// Ignores the list of black objects.
        /// </summary>
        okBlackListFilter = 0x0100,
        /// <summary>
        /// 0x4000..0x4FFF.
        /// </summary>
        okNetworkVariableArea = 0x0008,
        /// <summary>
        /// 0x2000..0x3FFF.
        /// </summary>
        okProfileArea = 0x0004,
        /// <summary>
        /// 0x5000..0x9FFF.
        /// </summary>
        okManufacturerArea = 0x0002,
        /// <summary>
        /// 0x1000..0x1FFF.
        /// </summary>
        okCommunicationArea = 0x0001,
    }

    /// <summary>
    /// Kind of object information requested.
    /// Not all information requested for all files. E.g. dcHeartbeat does not support 1017h.
    /// </summary>
    public enum ObjectInfoKind
    {
        /// <summary>
        /// User defined denotation strings.
        /// </summary>
        oiDenotation = 0x00010000,
        /// <summary>
        /// EDS information about an object.
        /// </summary>
        oiEDS = 0,
    }

    /// <summary>
    /// Kind of project information requested.
    /// </summary>
    public enum ProjectInfoKind
    {
        /// <summary>
        /// Slave assignment list byte and LB.
        /// </summary>
        piSlaveAssignmentLB = 7,
        /// <summary>
        /// Sync period and minimum cycle time.
        /// </summary>
        piSync = 6,
        /// <summary>
        /// Producer heartbeat time with slave mask.
        /// </summary>
        piHeartbeatMasked = 133,
        /// <summary>
        /// Producer heartbeat time.
        /// </summary>
        piHeartbeat = 5,
        /// <summary>
        /// Baud rate.
        /// </summary>
        piBaudrate = 3,
        /// <summary>
        /// Communication parameters.
        /// </summary>
        piCommPar = 2,
        /// <summary>
        /// Resources.
        /// </summary>
        piRessources = 1,
        /// <summary>
        /// General project information.
        /// </summary>
        piGeneral = 0,
    }
    
    /// <summary>
    /// Kind of upload.
    /// </summary>
    [Flags]
    public enum UploadRule
    {
        /// <summary>
        /// Control rule deletes all devices with Node-ID>0 which are not in the slave assignment list.
        /// </summary>
        urAll = unchecked((Int32)0xFFF3FFFF),
        
        /// <summary>
        /// Control rule to check the order number of the devices.
        /// </summary>
        urCheckSlaveAssignDeviceTypeStrict = 0x00200000,

        /// <summary>
        /// Tolerate devices which are not in the slave assignment list.
        /// </summary>
        urTolerateAdditionalSlaves = 0x00080000,

        /// <summary>
        /// Tolerate missing devices in the slave assignment list.
        /// </summary>
        urTolerateMissingSlaves = 0x00040000,

        /// <summary>
        /// Control rule to check the order number of the devices.
        /// </summary>
        urCheckSlaveAssignDontIgnoreZero = 0x00020000,

        /// <summary>
        /// Restore factory defaults (works ONLY if all devices are in PRE-OPERATIONAL state).
        /// </summary>
        urRestoreDefaults = 0x00010000,

        /// <summary>
        /// Includes all available values.
        /// </summary>
        urIncludeAll = 0x0000FFFF,

        /// <summary>
        /// Includes Profile objects.
        /// </summary>
        urIncludeProfile = 0x000000F0,

        /// <summary>
        /// Includes Manufacturer Objects 0x5000 to 0x6FFF.
        /// </summary>
        urIncludeManu5000 = 0x00000080,

        /// <summary>
        /// Includes Manufacturer Objects 0x4000 to 0x4FFF.
        /// </summary>
        urIncludeManu4000 = 0x00000040,

        /// <summary>
        /// Includes Manufacturer Objects 0x3000 to 0x3FFF.
        /// </summary>
        urIncludeManu3000 = 0x00000020,

        /// <summary>
        /// Includes Manufacturer Objects 0x2000 to 0x2FFF.
        /// </summary>
        urIncludeManu2000 = 0x00000010,

        /// <summary>
        /// Includes communication area 0x1400 to 0x1FFF.
        /// </summary>
        urIncludeCommHigher = 0x00000008,

        /// <summary>
        /// Includes communication area 0x1000 to 0x13FF.
        /// </summary>
        urIncludeComm = 0x00000004,

        /// <summary>
        /// Includes parameters of Tx-PDOs.
        /// </summary>
        urIncludeTPDO = 0x00000002,

        /// <summary>
        /// Includes parameters of Rx-PDOs.
        /// </summary>
        urIncludeRPDO = 0x00000001
    }
    #endregion
}
