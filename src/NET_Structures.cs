/*
 * Plain value types that carry device, object, PDO, project and error data between the managed API
 * and the native toolkit; every field is public and no member has logic. Most field names carry a
 * type prefix (w for UInt16, b for Boolean, bstr or bs for String, a for arrays), though dw also
 * appears on the UInt16 and Byte indexes of ObjectIndex and ObjectInfoEDS. ErrorContext holds one
 * struct per error kind beside eKind, whose ErrorContextKind values name those members. Consumer
 * heartbeat entries pack a node ID in bits 16 to 23 and a time in bits 0 to 15, so node 5 with
 * 1000 ms gives 0x000503E8.
 */
using System;
using System.Runtime.InteropServices;

namespace Belrilor.BrickInterop.CanOpen
{
    /// <summary>
    /// Error with a requested COB-ID.
    /// </summary>
    public struct COBIDError
    {
        /// <summary>
        /// Request-COB-ID.
        /// </summary>
        public UInt32 dwCOBID;
    }

    /// <summary>
    /// ComboList keys and corresponding NodeIds.
    /// </summary>
    public struct CatalogKeyToNodeId
    {
        /// <summary>
        /// A string identifying a device catalog entry.
        /// </summary>
        public String bstrDeviceCatalogKey;
        /// <summary>
        /// The corresponding node id.
        /// </summary>
        public UInt32 dwNodeID;
    }

    /// <summary>
    /// Error in application profile was wrong.
    /// </summary>
    public struct CiAprofileError
    {
        /// <summary>
        /// Number.
        /// </summary>
        public UInt32 dwNumber;
    }

    /// <summary>
    /// Device information from the EDS.
    /// </summary>
    public struct DeviceInfoEDS
    {
        /// <summary>
        /// Device Catalog Entry
        /// </summary>
        public String bstrDeviceCatalogKey;
        /// <summary>
        /// VendorName (File.VendorName)
        /// </summary>
        public String bstrVendorName;
        /// <summary>
        /// LabelName of complex data type 0x0018 (File.VendorNumber)
        /// </summary>
        public UInt32 dwVendorNumber;
        /// <summary>
        /// ProductName (File.ProductName)
        /// </summary>
        public String bstrProductName;
        /// <summary>
        /// LabelName of complex data type 0x001B (File.ProductNumber)
        /// </summary>
        public UInt32 dwProductNumber;
        /// <summary>
        /// LabelName of complex data type 0x001A (File.RevisionNumber)
        /// </summary>
        public UInt32 dwRevisionNumber;
        /// <summary>
        /// OrderCode
        /// </summary>
        public String bstrOrderCode;

        /// <summary>
        /// BaudRate 10 kbit/s
        /// </summary>
        public Boolean bBaudrate_10;
        /// <summary>
        /// BaudRate 20 kbit/s
        /// </summary>
        public Boolean bBaudrate_20;
        /// <summary>
        /// BaudRate 50 kbit/s
        /// </summary>
        public Boolean bBaudrate_50;
        /// <summary>
        /// BaudRate 100 kbit/s
        /// </summary>
        public Boolean bBaudrate_100;
        /// <summary>
        /// BaudRate 125 kbit/s
        /// </summary>
        public Boolean bBaudrate_125;
        /// <summary>
        /// BaudRate 250 kbit/s
        /// </summary>
        public Boolean bBaudrate_250;
        /// <summary>
        /// BaudRate 500 kbit/s
        /// </summary>
        public Boolean bBaudrate_500;
        /// <summary>
        /// BaudRate 800 kbit/s
        /// </summary>
        public Boolean bBaudrate_800;
        /// <summary>
        /// BaudRate 1 Mbit/s
        /// </summary>
        public Boolean bBaudrate_1000;

        /// <summary>
        /// Granularity (0x1F29[1])
        /// </summary>
        public UInt16 wGranularity;

        /// <summary>
        /// Sum of dynamic channels supported (0x1F29[3]+0x1F29[5]+0x1F29[7])
        /// </summary>
        public UInt32 dwDynamicChannelsSupported;

        /// <summary>
        /// Group Messaging (bit 1 of 0x1F81[4] of 0x1929 is set)
        /// </summary>
        public Boolean bGroupMessaging;

        /// <summary>
        /// LSS supported (0x1F81[2] is set)
        /// </summary>
        public Boolean bLSSsupported;

        /// <summary>
        /// Number of supported RxPDO (0x1F29[9])
        /// </summary>
        public UInt16 wNrOfRxPDO;

        /// <summary>
        /// Number of supported TxPDO (0x1F29[10])
        /// </summary>
        public UInt16 wNrOfTxPDO;
    }

    /// <summary>
    /// Device info.
    /// </summary>
    public struct DeviceInfoGeneral
    {
        /// <summary>
        /// A string identifying the device in its corresponding catalog.
        /// </summary>
        public String bstrDeviceCatalogKey;
        /// <summary>
        /// true if the device has to be present, false if the device is optional.
        /// </summary>
        public Boolean IsMandatoryNotOptional;
    }

    /// <summary>
    /// Heartbeat device information.
    /// </summary>
    public struct DeviceInfoHeartbeat
    {
        /// <summary>
        /// Device Catalog Entry
        /// </summary>
        public String bstrDeviceCatalogKey;
        /// <summary>
        /// Producer heartbeat time (EDS=(1017h,0) producer)
        /// </summary>
        public UInt32 dwProducerTime;
        /// <summary>
        /// Consumer heartbeat window list. The consumer heartbeat times are coded with:
        /// NodeID in bits 16...23
        /// Heartbeat time in bits 0...15.
        /// There may be up to 64 entries in the consumer heartbeat window list (1016h,0).
        /// </summary>
        public UInt32[] adwConsumerTime;
    }

    /// <summary>
    /// Heartbeat device information with consumer heartbeat capacity.
    /// </summary>
    public struct DeviceInfoHeartbeat254
    {
        /// <summary>
        /// Device Catalog Entry
        /// </summary>
        public String bstrDeviceCatalogKey;
        /// <summary>
        /// Producer heartbeat time (EDS=(1017h,0) producer)
        /// </summary>
        public UInt32 dwProducerTime;
        /// <summary>
        /// Consumer heartbeat window list. The consumer heartbeat times are coded with:
        /// NodeID in bits 16...23
        /// Heartbeat time in bits 0...15.
        /// There may be up to 64 entries in the consumer heartbeat window list (1016h,0).
        /// </summary>
        public UInt32[] adwConsumerTime;

        /// <summary>
        /// Capacity consumer heartbeat time.
        /// </summary>
        public UInt16 wCapConsumerTime;
    }

    /// <summary>
    /// Node guarding device information.
    /// </summary>
    public struct DeviceInfoNodeGuarding
    {
        /// <summary>
        /// Device Catalog Entry
        /// </summary>
        public String bstrDeviceCatalogKey;
        /// <summary>
        /// Guard timer in microseconds (EDS = (100ch,0) Guard Timer)
        /// </summary>
        public UInt32 dwGuardTime;
        /// <summary>
        /// lifeTimeFactor (EDS = (100dh,0) lifeTimeFactor)
        /// </summary>
        public UInt32 dwLifeTimeFactor;
    }

    /// <summary>
    /// Slave assignment device information.
    /// </summary>
    public struct DeviceInfoSlaveAssignmentLB
    {
        /// <summary>
        /// Device Catalog Entry
        /// </summary>
        public String bstrDeviceCatalogKey;
        /// <summary>
        /// true if the device is a slave, false if the device is not a slave
        /// </summary>
        public Boolean IsSlave_Bit0;
        /// <summary>
        /// Reserved_Bit1
        /// </summary>
        public Boolean Reserved_Bit1;
        /// <summary>
        /// onErrorRestart
        /// </summary>
        public Boolean OnErrorRestart_Bit2;
        /// <summary>
        /// IsStateCriticalNode
        /// </summary>
        public Boolean IsStateCriticalNode_Bit4;
        /// <summary>
        /// DoVersionCheck
        /// </summary>
        public Boolean DoVersionCheck_Bit5;
        /// <summary>
        /// DoSoftwareUpdate
        /// </summary>
        public Boolean DoSoftwareUpdate_Bit6;
        /// <summary>
        /// Reserved_Bit7
        /// </summary>
        public Boolean Reserved_Bit7;
    }

    /// <summary>
    /// SYNC device information.
    /// </summary>
    public struct DeviceInfoSync
    {
        /// <summary>
        /// Device Catalog Entry
        /// </summary>
        public String bstrDeviceCatalogKey;
        /// <summary>
        /// Sync period = dwCommunicationCyclePeriod (EDS=(1006h,0) Communication Cycle Period)
        /// </summary>
        public UInt32 dwSyncPeriod;
        /// <summary>
        /// Sync window length (0x1007) in µs
        /// (EDS only with optional (1007h,0) Synchronous Window Length)
        /// </summary>
        public UInt32 dwSyncWindowLength;
    }

    /// <summary>
    /// SYNC device information including the SYNC COB-ID.
    /// </summary>
    public struct DeviceInfoSyncCAN
    {
        /// <summary>
        /// Device Catalog Entry
        /// </summary>
        public String bstrDeviceCatalogKey;
        /// <summary>
        /// Sync period = dwCommunicationCyclePeriod (EDS=(1006h,0) Communication Cycle Period)
        /// </summary>
        public UInt32 dwSyncPeriod;
        /// <summary>
        /// Sync window length (0x1007) in µs
        /// (EDS only with optional (1007h,0) Synchronous Window Length)
        /// </summary>
        public UInt32 dwSyncWindowLength;

        /// <summary>
        /// SYNC COB-ID (EDS=(1006h,0) Communication Cycle Period)
        /// </summary>
        public UInt32 dwCOBID;

        /// <summary>
        /// Bit 30 in (1006h,0) Communication Cycle Period
        /// </summary>
        public Boolean bIsProducer;
        /// <summary>
        /// Bit 31 in (1006h,0) Communication Cycle Period
        /// </summary>
        public Boolean bIsConsumer;
    }

    /// <summary>
    /// Error with device catalog keys.
    /// </summary>
    public struct DeviceKeyError
    {
        /// <summary>
        /// A string identifying a device catalog key.
        /// </summary>
        public String bsKey;
    }

    /// <summary>
    /// Context for errors.
    /// </summary>
    public struct ErrorContext
    {
        /// <summary>
        /// Node which was involved.
        /// </summary>
        public UInt32 dwNodeID;

        /// <summary>
        /// Metadata of the error
        /// </summary>
        public ErrorContextKind eKind;

        /// <summary>
        /// Object which was selected.
        /// </summary>
        public ObjectError Object;

        /// <summary>
        /// PDO type which was detected.
        /// </summary>
        public PDOtypeError PDOtype;

        /// <summary>
        /// PDO which was involved.
        /// </summary>
        public PDOError PDO;

        /// <summary>
        /// PDO COBID which was wrong.
        /// </summary>
        public PDOCOBIDError PDOCOBID;

        /// <summary>
        /// PDO mapping which was wrong.
        /// </summary>
        public PDOmappError PDOmapp;

        /// <summary>
        /// Process image type which was erroneous.
        /// </summary>
        public PItypeError PItype;

        /// <summary>
        /// Network variable data type which was involved.
        /// </summary>
        public NWVdatatypeError NWVdatatype;

        /// <summary>
        /// COBID request error was detected.
        /// </summary>
        public COBIDError COBID;

        /// <summary>
        /// Application profile was wrong. 
        /// </summary>
        public CiAprofileError CiAprofile;

        /// <summary>
        /// Device key. 
        /// </summary>
        public DeviceKeyError DeviceKey;

        /// <summary>
        /// Object link which was erroneous.
        /// </summary>
        public ObjectLinkError ObjectLink;
    }

    /// <summary>
    /// EDS file information.
    /// </summary>
    public struct FileInfoEDS
    {
        /// <summary>
        /// Device Catalog Entry
        /// </summary>
        public String bstrDeviceCatalogKey;
        /// <summary>
        /// EDS File Name
        /// </summary>
        public String bstrFileName;
        /// <summary>
        /// EDS File Version
        /// </summary>
        public UInt16 wFileVersion;
        /// <summary>
        /// EDS File Revision
        /// </summary>
        public UInt16 wFileRevision;
        /// <summary>
        /// EDS File Format Version
        /// </summary>
        public String bstrEDSVersion;
        /// <summary>
        /// EDS File Description
        /// </summary>
        public String bstrDescription;
        /// <summary>
        /// EDS File Creation Date/Time
        /// </summary>
        public DateTime dateCreationDateTime;
        /// <summary>
        /// EDS File Created By
        /// </summary>
        public String bstrCreatedBy;
        /// <summary>
        /// EDS File ModificationDate/Time
        /// </summary>
        public DateTime dateModificationDateTime;
        /// <summary>
        /// EDS File Modified By
        /// </summary>
        public String bstrModifiedBy;
    }

    #region NetworkWideVar structures
    /// <summary>
    /// Error during Datatype.
    /// </summary>
    public struct NWVdatatypeError
    {
        /// <summary>
        /// TRUE if the Datatype is used for an NWV INPUT, FALSE for NWV OUTPUT
        /// </summary>
        public Boolean bIsInNotOut;
        /// <summary>
        /// Datatype which was encoded wrong.
        /// </summary>
        public Datatype DataType;
    }
    #endregion

    /// <summary>
    /// Object error.
    /// </summary>
    public struct ObjectError
    {
        /// <summary>
        /// Main index.
        /// </summary>
        public UInt32 dwMain;
        /// <summary>
        /// Sub index.
        /// </summary>
        public UInt32 dwSub;
    }

    /// <summary>
    /// Object index.
    /// </summary>
    public struct ObjectIndex
    {
        /// <summary>
        /// Object main index.
        /// </summary>
        public UInt16 dwMainIndex;
        /// <summary>
        /// Object subindex.
        /// </summary>
        public Byte dwSubIndex;
    }

    /// <summary>
    /// ObjectInfoDenotation.
    /// </summary>
    public struct ObjectInfoDenotation
    {
        /// <summary>
        /// Denotation.
        /// </summary>
        public String bstrDenotation;
    }

    /// <summary>
    /// EDS information about an object.
    /// </summary>
    public struct ObjectInfoEDS
    {
        /// <summary>
        /// Main index
        /// </summary>
        public UInt16 dwMainIndex;
        /// <summary>
        /// Subindex
        /// </summary>
        public Byte dwSubIndex;
        /// <summary>
        /// ParameterName, e.g., Identity Object
        /// </summary>
        public String bstrParameterName;
        /// <summary>
        /// ObjectType => 7 is VAR
        /// </summary>
        public UInt32 dwObjectType;
        /// <summary>
        /// DataType 5 to 7 ObjClass=7, 2 to 4 ObjClass=9, 8..x ObjClass=8
        /// </summary>
        public UInt32 dwDataType;
        /// <summary>
        /// AccessType ro,rw, wo
        /// </summary>
        public UInt32 dwAccessType;
        /// <summary>
        /// ObjFlags,
        /// Bit0 = 0: not PDO mappable; Bit0 = 1: PDO Mappable
        /// Bit1 = 1: only predefined
        /// Bit2 = 2: defined addr 0 or 1
        /// </summary>
        public UInt32 dwObjectFlags;
        /// <summary>
        /// LowLimit
        /// </summary>
        public String bstrLowLimit;
        /// <summary>
        /// HighLimit
        /// </summary>
        public String bstrHighLimit;
        /// <summary>
        /// Default ParameterValue
        /// </summary>
        public String bstrParameterValue;
        /// <summary>
        /// DefaultValue
        /// </summary>
        public String bstrDefaultValue;
        /// <summary>
        /// writing from PDO possible ?
        /// </summary>
        public Boolean bRxMappable;
        /// <summary>
        /// reading by PDO possible ?
        /// </summary>
        public Boolean bTxMappable;
    }

    /// <summary>
    /// Layout of an object in the process image.
    /// </summary>
    public struct ObjectLayout
    {
        /// <summary>
        /// true if it is an input, false if it is an output.
        /// </summary>
        public Boolean bIsInNotOut;
        /// <summary>
        /// The byte offset of the variable from the beginning of the process image.
        /// </summary>
        public UInt32 dwByteOffsetInPI;
        /// <summary>
        /// Length of the network variable in bytes.
        /// </summary>
        public UInt32 dwByteLength;
        /// <summary>
        /// Main index of the network variable.
        /// </summary>
        public UInt32 dwNWVMainIndex;
        /// <summary>
        /// Subindex of the network variable.
        /// </summary>
        public UInt32 dwNWVSubIndex;
        /// <summary>
        /// Offset of the PDO in the process image.
        /// </summary>
        public UInt32 dwPDOOffsetInPI;
    }

    /// <summary>
    /// Object link.
    /// </summary>
    public struct ObjectLink
    {
        /// <summary>
        /// Node that is the producer.
        /// </summary>
        public UInt32 dwProdNodeID;
        /// <summary>
        /// Object at the producer.
        /// </summary>
        public ObjectIndex sProdObj;
        /// <summary>
        /// Node that is the consumer.
        /// </summary>
        public UInt32 dwConsNodeID;
        /// <summary>
        /// Object at the consumer.
        /// </summary>
        public ObjectIndex sConsObj;
        /// <summary>
        /// PDO on producer side.
        /// </summary>
        public UInt16 wProdPDOno;
        /// <summary>
        /// PDO on consumer side.
        /// </summary>
        public UInt16 wConsPDOno;
        /// <summary>
        /// PDO mode (specific, event based, RTR).
        /// </summary>
        public UInt16 wPDOtype;
    }

    /// <summary>
    /// ObjectLinkError.
    /// </summary>
    public struct ObjectLinkError
    {
        /// <summary>
        /// This is a specific ERROR CODE. E.g. 0x6044.
        /// </summary>
        public UInt32 dwErrorCode;
        /// <summary>
        /// Textual Explanation of the error code.
        /// </summary>
        public String bsErrorText;

        /// <summary>
        /// Node.
        /// </summary>
        public UInt32 dwProdNode;
        /// <summary>
        /// Index.
        /// </summary>
        public UInt32 dwProdMain;
        /// <summary>
        /// Subindex.
        /// </summary>
        public UInt32 dwProdSub;

        /// <summary>
        /// Node.
        /// </summary>
        public UInt32 dwConsNode;
        /// <summary>
        /// Index.
        /// </summary>
        public UInt32 dwConsMain;
        /// <summary>
        /// Subindex.
        /// </summary>
        public UInt32 dwConsSub;
    }

    /// <summary>
    /// Error during PDO-mapping.
    /// </summary>
    public struct PDOCOBIDError
    {
        /// <summary>
        /// TRUE if it is a Rx-PDO 2...512, FALSE if it is a Tx-PDO
        /// </summary>
        public Boolean bIsInNotOut;
        /// <summary>
        /// PDO number.
        /// </summary>
        public UInt32 dwPDOno;
        /// <summary>
        /// Request-COB-ID.
        /// </summary>
        public UInt32 dwCOBID;
    }

    /// <summary>
    /// Error during PDO-mapping.
    /// </summary>
    public struct PDOError
    {
        /// <summary>
        /// TRUE if it is a Rx-PDO 2...512, FALSE if it is a Tx-PDO
        /// </summary>
        public Boolean bIsInNotOut;
        /// <summary>
        /// PDO number.
        /// </summary>
        public UInt32 dwPDOno;
    }

    /// <summary>
    /// Error during PDO-mapping.
    /// </summary>
    public struct PDOmappError
    {
        /// <summary>
        /// TRUE if it is a Rx-PDO 2...512, FALSE if it is a Tx-PDO
        /// </summary>
        public Boolean bIsInNotOut;
        /// <summary>
        /// PDO number.
        /// </summary>
        public UInt32 dwPDOno;
        /// <summary>
        /// Entry within a PDO. Apart from Datatype and Define in 4xxx index.
        /// (0 is the first entry).
        /// </summary>
        public UInt16 wEntry;
    }

    /// <summary>
    /// Error during PDO-mapping.
    /// </summary>
    public struct PDOtypeError
    {
        /// <summary>
        /// TRUE if it is a Rx-PDO 2...512, FALSE if it is a Tx-PDO
        /// </summary>
        public Boolean bIsInNotOut;
    }

    /// <summary>
    /// Error during nwv mapping.
    /// </summary>
    public struct PItypeError
    {
        /// <summary>
        /// TRUE if it is a Rx-PDO 2...512, FALSE if it is a Tx-PDO
        /// </summary>
        public Boolean bIsInNotOut;
    }

    #region PDO structures
    /// <summary>
    /// Communication parameter at index 0x18nn.
    /// </summary>
    public struct PdoCommPar
    {
        /// <summary>
        /// 1=Rx, 0=Tx PDO.
        /// </summary>
        public Boolean bIsInNotOut;
        /// <summary>
        /// Number of the PDO 0-511
        /// </summary>
        public UInt16 wPDOno;
        /// <summary>
        /// bit 31
        /// </summary>
        public Boolean bIsEnabled;
        /// <summary>
        /// transmission type
        /// </summary>
        public UInt16 wPDOTransmissionType;
        /// <summary>
        /// in 100µs
        /// </summary>
        public UInt16 wInhibitTime;
        /// <summary>
        /// asynchronous Tx time in ms
        /// </summary>
        public UInt16 wEventTimer;
    }

    /// <summary>
    /// PDO comm par wrapper.
    /// </summary>
    public struct PdoInfo
    {
        /// <summary>
        /// TRUE if it is a Rx-PDO 2...512, FALSE if it is a Tx-PDO
        /// </summary>
        public Boolean bIsInNotOut;
        /// <summary>
        /// Number from 0h to 1FFh
        /// </summary>
        public UInt16 wPDOno;
        /// <summary>
        /// COB-ID of PDO is enabled
        /// </summary>
        public Boolean bIsEnabled;
        /// <summary>
        /// bit 31 is set or the CANopen identifier of the PDO
        /// </summary>
        public UInt32 dwPDOCOBID;
        /// <summary>
        /// PDO trasmission type
        /// 0 event based
        /// 1 cyclic
        /// 10 RTR
        /// 11 event based with RTR response
        /// </summary>
        public UInt16 wPDOTransmissionType;
        /// <summary>
        /// Unit is 100µs
        /// </summary>
        public UInt16 wInhibitTime;
        /// <summary>
        /// The period in ms for PDO transmission.
        /// </summary>
        public UInt16 wEventTimer;
        /// <summary>
        /// A static entry exists at 1600h,xx (Rx-PDO) or 1A00h,xx (Tx-PDO)
        /// </summary>
        public Boolean bHasStaticMapping;
        /// <summary>
        /// minimum 32 bit 1400h,xx/0 (Rx-PDO) or 1800h,xx/0 (Tx-PDO)
        /// and bit 31 static.
        /// bit 31=0 if the Node-ID should be preset (modifiable)
        /// </summary>
        public Boolean bHasStaticActivation;
        /// <summary>
        /// minimum 8 bit 1400h,xx/2 (Rx-PDO) or 1800h,xx/2 (Tx-PDO)
        /// and bit 31 static.
        /// bit 31=0 if the Node-ID should be preset (modifiable)
        /// </summary>
        public Boolean bHasStaticTransmissionType;
        /// <summary>
        /// minimum 16 bit 1400h,xx/3 (Rx-PDO) or 1800h,xx/3 (Tx-PDO)
        /// </summary>
        public Boolean bHasStaticInhibitTime;
        /// <summary>
        /// minimum 16 bit 1400h,xx/5 (Rx-PDO) or 1800h,xx/5 (Tx-PDO)
        /// </summary>
        public Boolean bHasStaticEventTimer;
        /// <summary>
        /// Optional entry exists 1400h,xx/2 (Rx-PDO) or 1800h,xx/2 (Tx-PDO)
        /// </summary>
        public Boolean bExistsTransmissionType;
        /// <summary>
        /// Optional entry exists 1400h,xx/3 (Rx-PDO) or 1800h,xx/3 (Tx-PDO)
        /// </summary>
        public Boolean bExistsInhibitTime;
        /// <summary>
        /// Optional entry exists 1400h,xx/5 (Rx-PDO) or 1800h,xx/5 (Tx-PDO)
        /// </summary>
        public Boolean bExistsEventTimer;
    }

    /// <summary>
    /// Layout of the PDO.
    /// </summary>
    public struct PdoLayout
    {
        /// <summary>
        /// true if it is a Rx-PDO 2...512, false if it is a Tx-PDO
        /// </summary>
        public Boolean bIsInNotOut;
        /// <summary>
        /// Number of the PDO 0-511.
        /// </summary>
        public UInt16 wPDOno;
        /// <summary>
        /// The byte offset of the variable from the beginning of the process image.
        /// </summary>
        public UInt32 dwByteOffsetInPI;
        /// <summary>
        /// Length of the network variable in bytes.
        /// </summary>
        public UInt32 dwByteLength;

        /// <summary>
        /// The current value does not refer to the Process image.
        /// </summary>
        public UInt32 dwPDOOffsetInPI;
    }
    #endregion

    #region Project structures
    /// <summary>
    /// Baud rates.
    /// </summary>
    public struct ProjectInfoBaudrate
    {
        /// <summary>
        /// 1000 (1mbit/s, 800 (800 kBit/s), 500 (500 kBit/s), 250 (250 kBit/s),
        /// 125 (125 kBit/s), 100 (100 kBit/s), 50 (50 kBit/s), 20 (20 kBit/s), 10 (10 kBit/s)
        /// </summary>
        public UInt16 wBaudrate;
    }

    /// <summary>
    /// ProjectInfoCommunicationPar.
    /// </summary>
    public struct ProjectInfoCommPar
    {
        /// <summary>
        /// Contains the baudrate used by the current project.
        /// The value given in this item indicates the number of kbit per second.
        /// Valid values are: 10, 20, 50, 100, 125, 250, 500, 800, 1000
        /// </summary>
        public UInt16 wBaudrate;
        /// <summary>
        /// Contains the Heartbeat-Interval in milliseconds
        /// </summary>
        public UInt32 dwHeartbeatInterval;
        /// <summary>
        /// Contains the Sync-Period in microseconds
        /// </summary>
        public UInt32 dwSyncPeriod;
        /// <summary>
        /// Minimum cycle time, sent next to the sync period; ProjectInfoSync carries the same pair
        /// for piSync.
        /// </summary>
        public UInt32 dwMinCycletime;
    }

    /// <summary>
    /// General project information.
    /// </summary>
    public struct ProjectInfoGeneral
    {
        /// <summary>
        /// number of nodes of the project.
        /// </summary>
        public UInt16 wNodeCnt;
        /// <summary>
        /// number of masters in the project.
        /// </summary>
        public UInt16 wMasterCnt;
    }

    /// <summary>
    /// Project heartbeat information.
    /// </summary>
    public struct ProjectInfoHeartbeat
    {
        /// <summary>
        /// Producer heartbeat time in ms.
        /// </summary>
        public UInt32 dwHeartbeatInterval;
    }

    /// <summary>
    /// Project heartbeat information per slave.
    /// </summary>
    public struct ProjectInfoHeartbeatMasked
    {
        /// <summary>
        /// Producer heartbeat time in ms (range 0...65535)
        /// </summary>
        public UInt32 dwHeartbeatInterval;
        /// <summary>
        /// Array of Bool
        /// </summary>
        public Boolean[] afSlaves;
    }

    /// <summary>
    /// Information on resoureces.
    /// </summary>
    public struct ProjectInfoResources
    {
        /// <summary>
        /// Number of nodes configurable.
        /// </summary>
        public UInt16 wMaxNodes;

        /// <summary>
        /// Lowest Node-ID used for slave configurations.
        /// </summary>
        public UInt16 wMinSlaveNodeId;
        /// <summary>
        /// Highest Node-ID used for slave configurations.
        /// </summary>
        public UInt16 wMaxSlaveNodeId;
        /// <summary>
        /// Node-ID used for the master configuration.
        /// </summary>
        public UInt16 wMasterNodeId;

        /// <summary>
        /// Maximum PDOs used for receiving i.e. PDOs from 2 up to wMaxRxPDO+1.
        /// </summary>
        public UInt16 wMaxRxPDOs;
        /// <summary>
        /// Maximum PDOs used for transmitting i.e. PDOs from 1 up to wMaxTxPDO.
        /// </summary>
        public UInt16 wMaxTxPDOs;

        /// <summary>
        /// Minimum CAN-Id used for NetworkVariables.
        /// </summary>
        public UInt16 wMinPdoCobid;
        /// <summary>
        /// Maximum CAN-Id used for NetworkVariables.
        /// </summary>
        public UInt16 wMaxPdoCobid;

        /// <summary>
        /// Maximum number of bytes used in the processimage for inputs.
        /// Use <see cref="ICoBrProject.GetNwvPiTypeSize">GetNwvPiTypeSize</see>
        /// for the KingNWVtype passed to gets more detailed information.
        /// </summary>
        public UInt16 wSizePII;
        /// <summary>
        /// Maximum number of bytes used in the processimage for outputs.
        /// Use <see cref="ICoBrProject.GetNwvPiTypeSize">GetNwvPiTypeSize</see>
        /// for the KingNWVtype passed to gets more detailed information.
        /// </summary>
        public UInt16 wSizePIO;
    }

    /// <summary>
    /// Slave assignment list byte and LB.
    /// </summary>
    public struct ProjectInfoSlaveAssignmentLB
    {
        /// <summary>
        /// true if the device is a slave, false if the device is not a slave
        /// </summary>
        public Boolean IsSlave_Bit0;
        /// <summary>
        /// Reserved_Bit1
        /// </summary>
        public Boolean Reserved_Bit1;
        /// <summary>
        /// onErrorRestart
        /// </summary>
        public Boolean OnErrorRestart_Bit2;
        /// <summary>
        /// true if the device has to be present, false if the device is optional - only nodeId > 0.
        /// </summary>
        public Boolean IsMandatorySlave_Bit3;
        /// <summary>
        /// IsStateCriticalNode
        /// </summary>
        public Boolean IsStateCriticalNode_Bit4;
        /// <summary>
        /// DoVersionCheck
        /// </summary>
        public Boolean DoVersionCheck_Bit5;
        /// <summary>
        /// DoSoftwareUpdate
        /// </summary>
        public Boolean DoSoftwareUpdate_Bit6;
        /// <summary>
        /// Reserved_Bit7
        /// </summary>
        public Boolean Reserved_Bit7;
    }

    /// <summary>
    /// Project SYNC information.
    /// </summary>
    public struct ProjectInfoSync
    {
        /// <summary>
        /// Sync period in microseconds.
        /// </summary>
        public UInt32 dwSyncPeriod;
        /// <summary>
        /// Second value of the piSync pair; ProjectInfoCommPar holds the same two fields plus the
        /// baud rate and heartbeat interval.
        /// </summary>
        public UInt32 dwMinCycletime;
    }
    #endregion
}
