/*
 * Gathers details about the local machine and its network for licensing calls, builds the request
 * arrays sent to the license service, and offers small reflection, XML and file helpers. Hardware
 * and OS details come from WMI queries and the registry. The local address comes from DNS. The
 * public address and place come from downloaded HTML, which ParseEVRALIXLocation, ParseLocation or
 * GetPublicIP cut apart by fixed text markers. Most collectors swallow every exception and return
 * an empty string, so callers see "" rather than an error; the XML and file helpers let exceptions
 * through. The only shared mutable state is the location cache: setLocation must run first, a
 * watcher callback fills the cache later, and getLocation returns null until a position has
 * arrived.
 */
using Flexnet.Wrapper.LicenseService;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Device.Location;
using System.IO;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Flexnet.Wrapper.Helpers
{
	/// <summary>
	/// The fixed GuidAttribute gives this type a stable identity wherever the assembly's types are
	/// exported for COM, so changing the value changes that identity for any consumer registered
	/// against it.
	/// </summary>
	[Guid("69B37F6E-E5F8-4F96-88FD-C6A8CEE22A62")]
	public static class Common
	{
		/// <summary>
		/// Holds a fixed JSON document shaped like a service reply. It has a Status of Success, a
		/// ReturnedData array whose single entry carries a fulfillment id, a FulfillmentCount block
		/// and an ActivatableItems block listing ten line items, and a null Exception. Every item
		/// nests activation id, product, license model, policy attributes, copy counts, term and a
		/// channel partner in the same layout. Two items share ENTITLEMENT_ID_5 with different
		/// activation ids, and several carry null startDate, expirationDate, term or contact keys.
		/// The field is public and not readonly, so any caller can replace the whole string at
		/// runtime.
		/// </summary>
		public static string JsonData =
			"{\n" +
			"  \"Status\": \"Success\",\n" +
			"  \"ReturnedData\": [\n" +
			"    {\n" +
			"      \"FullfillmentId\": \"FID__23bf4de2_14c8da9f428__7fe4\",\n" +
			"      \"FulfillmentCount\": {\n" +
			"        \"statusInfo\": {\n" +
			"          \"status\": \"SUCCESS\"\n" +
			"        },\n" +
			"        \"responseData\": {\n" +
			"          \"count\": 1091\n" +
			"        }\n" +
			"      },\n" +
			"      \"ActivatableItems\": {\n" +
			"        \"statusInfo\": {\n" +
			"          \"status\": \"SUCCESS\",\n" +
			"          \"reason\": null\n" +
			"        },\n" +
			"        \"activatableItem\": [\n" +
			"          {\n" +
			"            \"activatableItemType\": \"LINEITEM\",\n" +
			"            \"parentBulkEntitlementId\": null,\n" +
			"            \"entitlementId\": \"ENTITLEMENT_ID_1\",\n" +
			"            \"soldTo\": \"Riverbend Advisory\",\n" +
			"            \"shipToEmail\": \"\",\n" +
			"            \"shipToAddress\": \"\",\n" +
			"            \"entitlementState\": \"DEPLOYED\",\n" +
			"            \"activatableItemData\": {\n" +
			"              \"activationId\": {\n" +
			"                \"id\": \"ACTIVATION_ID_1\",\n" +
			"                \"autogenerate\": null\n" +
			"              },\n" +
			"              \"product\": {\n" +
			"                \"uniqueId\": \"HID-20118\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                  \"version\": \"1.0\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"partNumber\": null,\n" +
			"              \"licenseModel\": {\n" +
			"                \"uniqueId\": \"HID-21010\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL 10 Day Trial\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"licenseModelAttributes\": null,\n" +
			"              \"alternateLicenseModel1\": null,\n" +
			"              \"alternateLicenseModel2\": null,\n" +
			"              \"fNPTimeZoneValue\": null,\n" +
			"              \"policyAttributes\": {\n" +
			"                \"rehostsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"returnsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"repairsPolicy\": null,\n" +
			"                \"extraActivationsPolicy\": null,\n" +
			"                \"cancelLicensePolicy\": {\n" +
			"                  \"isCancelLicense\": false\n" +
			"                },\n" +
			"                \"virtualLicensePolicy\": {\n" +
			"                  \"isVirtualLicense\": true\n" +
			"                },\n" +
			"                \"reinstallPolicy\": null\n" +
			"              },\n" +
			"              \"orderId\": \"\",\n" +
			"              \"orderLineNumber\": \"\",\n" +
			"              \"numberOfCopies\": 1,\n" +
			"              \"startDate\": null,\n" +
			"              \"startDateOption\": \"DEFINE_AT_FIRST_ACTIVATION\",\n" +
			"              \"isPermanent\": false,\n" +
			"              \"term\": {\n" +
			"                \"numDuration\": 10,\n" +
			"                \"durationUnit\": \"DAYS\"\n" +
			"              },\n" +
			"              \"expirationDate\": null,\n" +
			"              \"versionDate\": null,\n" +
			"              \"versionDateAttributes\": null,\n" +
			"              \"lineItemType\": null,\n" +
			"              \"entitledProducts\": [\n" +
			"                {\n" +
			"                  \"product\": {\n" +
			"                    \"uniqueId\": \"HID-20118\",\n" +
			"                    \"primaryKeys\": {\n" +
			"                      \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                      \"version\": \"1.0\"\n" +
			"                    }\n" +
			"                  },\n" +
			"                  \"quantity\": 1\n" +
			"                }\n" +
			"              ],\n" +
			"              \"numberOfRemainingCopies\": 1,\n" +
			"              \"availableExtraActivations\": 0,\n" +
			"              \"isTrustedType\": false,\n" +
			"              \"state\": \"DEPLOYED\",\n" +
			"              \"licenseTechnology\": {\n" +
			"                \"uniqueId\": \"HID-100\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"FLEXnet Licensing\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"activatableItemData\": null,\n" +
			"              \"createdOnDateTime\": null,\n" +
			"              \"lastModifiedDateTime\": null\n" +
			"            },\n" +
			"            \"channelPartner\": [\n" +
			"              {\n" +
			"                \"tierName\": \"bo.constants.partnertiernames.endcustomer\",\n" +
			"                \"organizationUnit\": {\n" +
			"                  \"uniqueId\": \"HID-20276\",\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"name\": \"Riverbend Advisory\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"contact\": {\n" +
			"                  \"uniqueId\": \"HID-20270\",\n" +
			"                  \"userName\": null,\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"firstName\": \"Alex\",\n" +
			"                    \"lastName\": \"Morgan\",\n" +
			"                    \"emailAddress\": \"amorgan@riverbend.example\",\n" +
			"                    \"phoneNumber\": \" \"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"currentOwner\": true\n" +
			"              }\n" +
			"            ]\n" +
			"          },\n" +
			"          {\n" +
			"            \"activatableItemType\": \"LINEITEM\",\n" +
			"            \"parentBulkEntitlementId\": null,\n" +
			"            \"entitlementId\": \"ENTITLEMENT_ID_2\",\n" +
			"            \"soldTo\": \"Hillcrest Institute\",\n" +
			"            \"shipToEmail\": \"\",\n" +
			"            \"shipToAddress\": \"\",\n" +
			"            \"entitlementState\": \"DEPLOYED\",\n" +
			"            \"activatableItemData\": {\n" +
			"              \"activationId\": {\n" +
			"                \"id\": \"ACTIVATION_ID_2\",\n" +
			"                \"autogenerate\": null\n" +
			"              },\n" +
			"              \"product\": {\n" +
			"                \"uniqueId\": \"HID-20118\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                  \"version\": \"1.0\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"partNumber\": null,\n" +
			"              \"licenseModel\": {\n" +
			"                \"uniqueId\": \"HID-21010\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL 10 Day Trial\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"licenseModelAttributes\": null,\n" +
			"              \"alternateLicenseModel1\": null,\n" +
			"              \"alternateLicenseModel2\": null,\n" +
			"              \"fNPTimeZoneValue\": null,\n" +
			"              \"policyAttributes\": {\n" +
			"                \"rehostsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"returnsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"repairsPolicy\": null,\n" +
			"                \"extraActivationsPolicy\": null,\n" +
			"                \"cancelLicensePolicy\": {\n" +
			"                  \"isCancelLicense\": false\n" +
			"                },\n" +
			"                \"virtualLicensePolicy\": {\n" +
			"                  \"isVirtualLicense\": true\n" +
			"                },\n" +
			"                \"reinstallPolicy\": null\n" +
			"              },\n" +
			"              \"orderId\": \"\",\n" +
			"              \"orderLineNumber\": \"\",\n" +
			"              \"numberOfCopies\": 1,\n" +
			"              \"startDate\": \"2015-04-08\",\n" +
			"              \"startDateOption\": \"DEFINE_AT_FIRST_ACTIVATION\",\n" +
			"              \"isPermanent\": false,\n" +
			"              \"term\": {\n" +
			"                \"numDuration\": 10,\n" +
			"                \"durationUnit\": \"DAYS\"\n" +
			"              },\n" +
			"              \"expirationDate\": \"2015-04-18\",\n" +
			"              \"versionDate\": null,\n" +
			"              \"versionDateAttributes\": null,\n" +
			"              \"lineItemType\": null,\n" +
			"              \"entitledProducts\": [\n" +
			"                {\n" +
			"                  \"product\": {\n" +
			"                    \"uniqueId\": \"HID-20118\",\n" +
			"                    \"primaryKeys\": {\n" +
			"                      \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                      \"version\": \"1.0\"\n" +
			"                    }\n" +
			"                  },\n" +
			"                  \"quantity\": 1\n" +
			"                }\n" +
			"              ],\n" +
			"              \"numberOfRemainingCopies\": 0,\n" +
			"              \"availableExtraActivations\": 0,\n" +
			"              \"isTrustedType\": false,\n" +
			"              \"state\": \"DEPLOYED\",\n" +
			"              \"licenseTechnology\": {\n" +
			"                \"uniqueId\": \"HID-100\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"FLEXnet Licensing\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"activatableItemData\": null,\n" +
			"              \"createdOnDateTime\": null,\n" +
			"              \"lastModifiedDateTime\": null\n" +
			"            },\n" +
			"            \"channelPartner\": [\n" +
			"              {\n" +
			"                \"tierName\": \"bo.constants.partnertiernames.endcustomer\",\n" +
			"                \"organizationUnit\": {\n" +
			"                  \"uniqueId\": \"HID-20268\",\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"name\": \"Hillcrest Institute\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"contact\": {\n" +
			"                  \"uniqueId\": \"HID-20269\",\n" +
			"                  \"userName\": null,\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"firstName\": \"Jordan\",\n" +
			"                    \"lastName\": \"Lee\",\n" +
			"                    \"emailAddress\": \"jlee@hillcrest.example\",\n" +
			"                    \"phoneNumber\": \" \"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"currentOwner\": true\n" +
			"              }\n" +
			"            ]\n" +
			"          },\n" +
			"          {\n" +
			"            \"activatableItemType\": \"LINEITEM\",\n" +
			"            \"parentBulkEntitlementId\": null,\n" +
			"            \"entitlementId\": \"ENTITLEMENT_ID_3\",\n" +
			"            \"soldTo\": \"Lakeside Hydro\",\n" +
			"            \"shipToEmail\": \"\",\n" +
			"            \"shipToAddress\": \"\",\n" +
			"            \"entitlementState\": \"DEPLOYED\",\n" +
			"            \"activatableItemData\": {\n" +
			"              \"activationId\": {\n" +
			"                \"id\": \"ACTIVATION_ID_3\",\n" +
			"                \"autogenerate\": null\n" +
			"              },\n" +
			"              \"product\": {\n" +
			"                \"uniqueId\": \"HID-20118\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                  \"version\": \"1.0\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"partNumber\": null,\n" +
			"              \"licenseModel\": {\n" +
			"                \"uniqueId\": \"HID-21010\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL 10 Day Trial\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"licenseModelAttributes\": null,\n" +
			"              \"alternateLicenseModel1\": null,\n" +
			"              \"alternateLicenseModel2\": null,\n" +
			"              \"fNPTimeZoneValue\": null,\n" +
			"              \"policyAttributes\": {\n" +
			"                \"rehostsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"returnsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"repairsPolicy\": null,\n" +
			"                \"extraActivationsPolicy\": null,\n" +
			"                \"cancelLicensePolicy\": {\n" +
			"                  \"isCancelLicense\": false\n" +
			"                },\n" +
			"                \"virtualLicensePolicy\": {\n" +
			"                  \"isVirtualLicense\": true\n" +
			"                },\n" +
			"                \"reinstallPolicy\": null\n" +
			"              },\n" +
			"              \"orderId\": \"\",\n" +
			"              \"orderLineNumber\": \"\",\n" +
			"              \"numberOfCopies\": 1,\n" +
			"              \"startDate\": \"2015-04-02\",\n" +
			"              \"startDateOption\": \"DEFINE_AT_FIRST_ACTIVATION\",\n" +
			"              \"isPermanent\": false,\n" +
			"              \"term\": {\n" +
			"                \"numDuration\": 10,\n" +
			"                \"durationUnit\": \"DAYS\"\n" +
			"              },\n" +
			"              \"expirationDate\": \"2015-04-12\",\n" +
			"              \"versionDate\": null,\n" +
			"              \"versionDateAttributes\": null,\n" +
			"              \"lineItemType\": null,\n" +
			"              \"entitledProducts\": [\n" +
			"                {\n" +
			"                  \"product\": {\n" +
			"                    \"uniqueId\": \"HID-20118\",\n" +
			"                    \"primaryKeys\": {\n" +
			"                      \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                      \"version\": \"1.0\"\n" +
			"                    }\n" +
			"                  },\n" +
			"                  \"quantity\": 1\n" +
			"                }\n" +
			"              ],\n" +
			"              \"numberOfRemainingCopies\": 0,\n" +
			"              \"availableExtraActivations\": 0,\n" +
			"              \"isTrustedType\": false,\n" +
			"              \"state\": \"DEPLOYED\",\n" +
			"              \"licenseTechnology\": {\n" +
			"                \"uniqueId\": \"HID-100\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"FLEXnet Licensing\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"activatableItemData\": null,\n" +
			"              \"createdOnDateTime\": null,\n" +
			"              \"lastModifiedDateTime\": null\n" +
			"            },\n" +
			"            \"channelPartner\": [\n" +
			"              {\n" +
			"                \"tierName\": \"bo.constants.partnertiernames.endcustomer\",\n" +
			"                \"organizationUnit\": {\n" +
			"                  \"uniqueId\": \"HID-20275\",\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"name\": \"Lakeside Hydro\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"contact\": {\n" +
			"                  \"uniqueId\": \"HID-20268\",\n" +
			"                  \"userName\": null,\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"firstName\": \"Sam\",\n" +
			"                    \"lastName\": \"Taylor\",\n" +
			"                    \"emailAddress\": \"staylor@lakeside.example\",\n" +
			"                    \"phoneNumber\": \" \"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"currentOwner\": true\n" +
			"              }\n" +
			"            ]\n" +
			"          },\n" +
			"          {\n" +
			"            \"activatableItemType\": \"LINEITEM\",\n" +
			"            \"parentBulkEntitlementId\": null,\n" +
			"            \"entitlementId\": \"ENTITLEMENT_ID_4\",\n" +
			"            \"soldTo\": \"Meadow College\",\n" +
			"            \"shipToEmail\": \"\",\n" +
			"            \"shipToAddress\": \"\",\n" +
			"            \"entitlementState\": \"DEPLOYED\",\n" +
			"            \"activatableItemData\": {\n" +
			"              \"activationId\": {\n" +
			"                \"id\": \"ACTIVATION_ID_4\",\n" +
			"                \"autogenerate\": null\n" +
			"              },\n" +
			"              \"product\": {\n" +
			"                \"uniqueId\": \"HID-20118\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                  \"version\": \"1.0\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"partNumber\": null,\n" +
			"              \"licenseModel\": {\n" +
			"                \"uniqueId\": \"HID-21010\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL 10 Day Trial\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"licenseModelAttributes\": null,\n" +
			"              \"alternateLicenseModel1\": null,\n" +
			"              \"alternateLicenseModel2\": null,\n" +
			"              \"fNPTimeZoneValue\": null,\n" +
			"              \"policyAttributes\": {\n" +
			"                \"rehostsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"returnsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"repairsPolicy\": null,\n" +
			"                \"extraActivationsPolicy\": null,\n" +
			"                \"cancelLicensePolicy\": {\n" +
			"                  \"isCancelLicense\": false\n" +
			"                },\n" +
			"                \"virtualLicensePolicy\": {\n" +
			"                  \"isVirtualLicense\": true\n" +
			"                },\n" +
			"                \"reinstallPolicy\": null\n" +
			"              },\n" +
			"              \"orderId\": \"\",\n" +
			"              \"orderLineNumber\": \"\",\n" +
			"              \"numberOfCopies\": 1,\n" +
			"              \"startDate\": null,\n" +
			"              \"startDateOption\": \"DEFINE_AT_FIRST_ACTIVATION\",\n" +
			"              \"isPermanent\": false,\n" +
			"              \"term\": {\n" +
			"                \"numDuration\": 10,\n" +
			"                \"durationUnit\": \"DAYS\"\n" +
			"              },\n" +
			"              \"expirationDate\": null,\n" +
			"              \"versionDate\": null,\n" +
			"              \"versionDateAttributes\": null,\n" +
			"              \"lineItemType\": null,\n" +
			"              \"entitledProducts\": [\n" +
			"                {\n" +
			"                  \"product\": {\n" +
			"                    \"uniqueId\": \"HID-20118\",\n" +
			"                    \"primaryKeys\": {\n" +
			"                      \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                      \"version\": \"1.0\"\n" +
			"                    }\n" +
			"                  },\n" +
			"                  \"quantity\": 1\n" +
			"                }\n" +
			"              ],\n" +
			"              \"numberOfRemainingCopies\": 1,\n" +
			"              \"availableExtraActivations\": 0,\n" +
			"              \"isTrustedType\": false,\n" +
			"              \"state\": \"DEPLOYED\",\n" +
			"              \"licenseTechnology\": {\n" +
			"                \"uniqueId\": \"HID-100\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"FLEXnet Licensing\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"activatableItemData\": null,\n" +
			"              \"createdOnDateTime\": null,\n" +
			"              \"lastModifiedDateTime\": null\n" +
			"            },\n" +
			"            \"channelPartner\": [\n" +
			"              {\n" +
			"                \"tierName\": \"bo.constants.partnertiernames.endcustomer\",\n" +
			"                \"organizationUnit\": {\n" +
			"                  \"uniqueId\": \"HID-20274\",\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"name\": \"Meadow College\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"contact\": {\n" +
			"                  \"uniqueId\": \"HID-20267\",\n" +
			"                  \"userName\": null,\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"firstName\": \"Robin\",\n" +
			"                    \"lastName\": \"Parker\",\n" +
			"                    \"emailAddress\": \"rparker@meadow.example\",\n" +
			"                    \"phoneNumber\": \" \"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"currentOwner\": true\n" +
			"              }\n" +
			"            ]\n" +
			"          },\n" +
			"          {\n" +
			"            \"activatableItemType\": \"LINEITEM\",\n" +
			"            \"parentBulkEntitlementId\": null,\n" +
			"            \"entitlementId\": \"ENTITLEMENT_ID_5\",\n" +
			"            \"soldTo\": \"sample_workshop\",\n" +
			"            \"shipToEmail\": \"\",\n" +
			"            \"shipToAddress\": \"\",\n" +
			"            \"entitlementState\": \"DEPLOYED\",\n" +
			"            \"activatableItemData\": {\n" +
			"              \"activationId\": {\n" +
			"                \"id\": \"ACTIVATION_ID_5\",\n" +
			"                \"autogenerate\": null\n" +
			"              },\n" +
			"              \"product\": {\n" +
			"                \"uniqueId\": \"HID-20119\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL Grid Train 1.0\",\n" +
			"                  \"version\": \"1.0\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"partNumber\": null,\n" +
			"              \"licenseModel\": {\n" +
			"                \"uniqueId\": \"HID-21006\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"EFDC_EVRALIX_TRIAL_30\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"licenseModelAttributes\": null,\n" +
			"              \"alternateLicenseModel1\": null,\n" +
			"              \"alternateLicenseModel2\": null,\n" +
			"              \"fNPTimeZoneValue\": null,\n" +
			"              \"policyAttributes\": {\n" +
			"                \"rehostsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"returnsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"repairsPolicy\": null,\n" +
			"                \"extraActivationsPolicy\": null,\n" +
			"                \"cancelLicensePolicy\": {\n" +
			"                  \"isCancelLicense\": false\n" +
			"                },\n" +
			"                \"virtualLicensePolicy\": {\n" +
			"                  \"isVirtualLicense\": true\n" +
			"                },\n" +
			"                \"reinstallPolicy\": null\n" +
			"              },\n" +
			"              \"orderId\": \"\",\n" +
			"              \"orderLineNumber\": \"\",\n" +
			"              \"numberOfCopies\": 35,\n" +
			"              \"startDate\": \"2015-04-03\",\n" +
			"              \"startDateOption\": \"DEFINE_AT_FIRST_ACTIVATION\",\n" +
			"              \"isPermanent\": false,\n" +
			"              \"term\": {\n" +
			"                \"numDuration\": 10,\n" +
			"                \"durationUnit\": \"DAYS\"\n" +
			"              },\n" +
			"              \"expirationDate\": \"2015-04-13\",\n" +
			"              \"versionDate\": null,\n" +
			"              \"versionDateAttributes\": null,\n" +
			"              \"lineItemType\": null,\n" +
			"              \"entitledProducts\": [\n" +
			"                {\n" +
			"                  \"product\": {\n" +
			"                    \"uniqueId\": \"HID-20119\",\n" +
			"                    \"primaryKeys\": {\n" +
			"                      \"name\": \"CVL Grid Train 1.0\",\n" +
			"                      \"version\": \"1.0\"\n" +
			"                    }\n" +
			"                  },\n" +
			"                  \"quantity\": 1\n" +
			"                }\n" +
			"              ],\n" +
			"              \"numberOfRemainingCopies\": 7,\n" +
			"              \"availableExtraActivations\": 0,\n" +
			"              \"isTrustedType\": false,\n" +
			"              \"state\": \"DEPLOYED\",\n" +
			"              \"licenseTechnology\": {\n" +
			"                \"uniqueId\": \"HID-100\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"FLEXnet Licensing\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"activatableItemData\": null,\n" +
			"              \"createdOnDateTime\": null,\n" +
			"              \"lastModifiedDateTime\": null\n" +
			"            },\n" +
			"            \"channelPartner\": [\n" +
			"              {\n" +
			"                \"tierName\": \"bo.constants.partnertiernames.endcustomer\",\n" +
			"                \"organizationUnit\": {\n" +
			"                  \"uniqueId\": \"HID-20240\",\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"name\": \"sample_workshop\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"contact\": {\n" +
			"                  \"uniqueId\": null,\n" +
			"                  \"userName\": null,\n" +
			"                  \"primaryKeys\": null\n" +
			"                },\n" +
			"                \"currentOwner\": true\n" +
			"              }\n" +
			"            ]\n" +
			"          },\n" +
			"          {\n" +
			"            \"activatableItemType\": \"LINEITEM\",\n" +
			"            \"parentBulkEntitlementId\": null,\n" +
			"            \"entitlementId\": \"ENTITLEMENT_ID_5\",\n" +
			"            \"soldTo\": \"sample_workshop\",\n" +
			"            \"shipToEmail\": \"\",\n" +
			"            \"shipToAddress\": \"\",\n" +
			"            \"entitlementState\": \"DEPLOYED\",\n" +
			"            \"activatableItemData\": {\n" +
			"              \"activationId\": {\n" +
			"                \"id\": \"ACTIVATION_ID_6\",\n" +
			"                \"autogenerate\": null\n" +
			"              },\n" +
			"              \"product\": {\n" +
			"                \"uniqueId\": \"HID-20119\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL Grid Train 1.0\",\n" +
			"                  \"version\": \"1.0\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"partNumber\": null,\n" +
			"              \"licenseModel\": {\n" +
			"                \"uniqueId\": \"HID-21006\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"EFDC_EVRALIX_TRIAL_30\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"licenseModelAttributes\": null,\n" +
			"              \"alternateLicenseModel1\": null,\n" +
			"              \"alternateLicenseModel2\": null,\n" +
			"              \"fNPTimeZoneValue\": null,\n" +
			"              \"policyAttributes\": {\n" +
			"                \"rehostsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"returnsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"repairsPolicy\": null,\n" +
			"                \"extraActivationsPolicy\": null,\n" +
			"                \"cancelLicensePolicy\": {\n" +
			"                  \"isCancelLicense\": false\n" +
			"                },\n" +
			"                \"virtualLicensePolicy\": {\n" +
			"                  \"isVirtualLicense\": true\n" +
			"                },\n" +
			"                \"reinstallPolicy\": null\n" +
			"              },\n" +
			"              \"orderId\": \"\",\n" +
			"              \"orderLineNumber\": \"\",\n" +
			"              \"numberOfCopies\": 3,\n" +
			"              \"startDate\": \"2015-04-03\",\n" +
			"              \"startDateOption\": \"DEFINE_AT_FIRST_ACTIVATION\",\n" +
			"              \"isPermanent\": false,\n" +
			"              \"term\": {\n" +
			"                \"numDuration\": 3,\n" +
			"                \"durationUnit\": \"DAYS\"\n" +
			"              },\n" +
			"              \"expirationDate\": \"2015-04-06\",\n" +
			"              \"versionDate\": null,\n" +
			"              \"versionDateAttributes\": null,\n" +
			"              \"lineItemType\": null,\n" +
			"              \"entitledProducts\": [\n" +
			"                {\n" +
			"                  \"product\": {\n" +
			"                    \"uniqueId\": \"HID-20119\",\n" +
			"                    \"primaryKeys\": {\n" +
			"                      \"name\": \"CVL Grid Train 1.0\",\n" +
			"                      \"version\": \"1.0\"\n" +
			"                    }\n" +
			"                  },\n" +
			"                  \"quantity\": 1\n" +
			"                }\n" +
			"              ],\n" +
			"              \"numberOfRemainingCopies\": 3,\n" +
			"              \"availableExtraActivations\": 0,\n" +
			"              \"isTrustedType\": false,\n" +
			"              \"state\": \"DEPLOYED\",\n" +
			"              \"licenseTechnology\": {\n" +
			"                \"uniqueId\": \"HID-100\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"FLEXnet Licensing\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"activatableItemData\": null,\n" +
			"              \"createdOnDateTime\": null,\n" +
			"              \"lastModifiedDateTime\": null\n" +
			"            },\n" +
			"            \"channelPartner\": [\n" +
			"              {\n" +
			"                \"tierName\": \"bo.constants.partnertiernames.endcustomer\",\n" +
			"                \"organizationUnit\": {\n" +
			"                  \"uniqueId\": \"HID-20240\",\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"name\": \"sample_workshop\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"contact\": {\n" +
			"                  \"uniqueId\": null,\n" +
			"                  \"userName\": null,\n" +
			"                  \"primaryKeys\": null\n" +
			"                },\n" +
			"                \"currentOwner\": true\n" +
			"              }\n" +
			"            ]\n" +
			"          },\n" +
			"          {\n" +
			"            \"activatableItemType\": \"LINEITEM\",\n" +
			"            \"parentBulkEntitlementId\": null,\n" +
			"            \"entitlementId\": \"ENTITLEMENT_ID_6\",\n" +
			"            \"soldTo\": \"Stonebridge Design\",\n" +
			"            \"shipToEmail\": \"\",\n" +
			"            \"shipToAddress\": \"\",\n" +
			"            \"entitlementState\": \"DEPLOYED\",\n" +
			"            \"activatableItemData\": {\n" +
			"              \"activationId\": {\n" +
			"                \"id\": \"ACTIVATION_ID_7\",\n" +
			"                \"autogenerate\": null\n" +
			"              },\n" +
			"              \"product\": {\n" +
			"                \"uniqueId\": \"HID-20118\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                  \"version\": \"1.0\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"partNumber\": null,\n" +
			"              \"licenseModel\": {\n" +
			"                \"uniqueId\": \"HID-21010\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL 10 Day Trial\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"licenseModelAttributes\": null,\n" +
			"              \"alternateLicenseModel1\": null,\n" +
			"              \"alternateLicenseModel2\": null,\n" +
			"              \"fNPTimeZoneValue\": null,\n" +
			"              \"policyAttributes\": {\n" +
			"                \"rehostsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"returnsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"repairsPolicy\": null,\n" +
			"                \"extraActivationsPolicy\": null,\n" +
			"                \"cancelLicensePolicy\": {\n" +
			"                  \"isCancelLicense\": false\n" +
			"                },\n" +
			"                \"virtualLicensePolicy\": {\n" +
			"                  \"isVirtualLicense\": true\n" +
			"                },\n" +
			"                \"reinstallPolicy\": null\n" +
			"              },\n" +
			"              \"orderId\": \"\",\n" +
			"              \"orderLineNumber\": \"\",\n" +
			"              \"numberOfCopies\": 1,\n" +
			"              \"startDate\": \"2015-03-30\",\n" +
			"              \"startDateOption\": \"DEFINE_AT_FIRST_ACTIVATION\",\n" +
			"              \"isPermanent\": false,\n" +
			"              \"term\": {\n" +
			"                \"numDuration\": 10,\n" +
			"                \"durationUnit\": \"DAYS\"\n" +
			"              },\n" +
			"              \"expirationDate\": \"2015-04-09\",\n" +
			"              \"versionDate\": null,\n" +
			"              \"versionDateAttributes\": null,\n" +
			"              \"lineItemType\": null,\n" +
			"              \"entitledProducts\": [\n" +
			"                {\n" +
			"                  \"product\": {\n" +
			"                    \"uniqueId\": \"HID-20118\",\n" +
			"                    \"primaryKeys\": {\n" +
			"                      \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                      \"version\": \"1.0\"\n" +
			"                    }\n" +
			"                  },\n" +
			"                  \"quantity\": 1\n" +
			"                }\n" +
			"              ],\n" +
			"              \"numberOfRemainingCopies\": 0,\n" +
			"              \"availableExtraActivations\": 0,\n" +
			"              \"isTrustedType\": false,\n" +
			"              \"state\": \"DEPLOYED\",\n" +
			"              \"licenseTechnology\": {\n" +
			"                \"uniqueId\": \"HID-100\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"FLEXnet Licensing\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"activatableItemData\": null,\n" +
			"              \"createdOnDateTime\": null,\n" +
			"              \"lastModifiedDateTime\": null\n" +
			"            },\n" +
			"            \"channelPartner\": [\n" +
			"              {\n" +
			"                \"tierName\": \"bo.constants.partnertiernames.endcustomer\",\n" +
			"                \"organizationUnit\": {\n" +
			"                  \"uniqueId\": \"HID-20273\",\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"name\": \"Stonebridge Design\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"contact\": {\n" +
			"                  \"uniqueId\": \"HID-20266\",\n" +
			"                  \"userName\": null,\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"firstName\": \"Casey\",\n" +
			"                    \"lastName\": \"Reed\",\n" +
			"                    \"emailAddress\": \"creed@stonebridge.example\",\n" +
			"                    \"phoneNumber\": \" \"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"currentOwner\": true\n" +
			"              }\n" +
			"            ]\n" +
			"          },\n" +
			"          {\n" +
			"            \"activatableItemType\": \"LINEITEM\",\n" +
			"            \"parentBulkEntitlementId\": null,\n" +
			"            \"entitlementId\": \"ENTITLEMENT_ID_7\",\n" +
			"            \"soldTo\": \"UNKNOWN_ORG_UNIT\",\n" +
			"            \"shipToEmail\": \"user@mail.example\",\n" +
			"            \"shipToAddress\": \"\",\n" +
			"            \"entitlementState\": \"DEPLOYED\",\n" +
			"            \"activatableItemData\": {\n" +
			"              \"activationId\": {\n" +
			"                \"id\": \"ACTIVATION_ID_8\",\n" +
			"                \"autogenerate\": null\n" +
			"              },\n" +
			"              \"product\": {\n" +
			"                \"uniqueId\": \"HID-20092\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"Calculator\",\n" +
			"                  \"version\": \"1.0\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"partNumber\": {\n" +
			"                \"uniqueId\": \"HID-20123\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"partId\": \"900-111-2222-1\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"licenseModel\": {\n" +
			"                \"uniqueId\": \"HID-504\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"Nodelocked Uncounted\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"licenseModelAttributes\": null,\n" +
			"              \"alternateLicenseModel1\": null,\n" +
			"              \"alternateLicenseModel2\": null,\n" +
			"              \"fNPTimeZoneValue\": null,\n" +
			"              \"policyAttributes\": {\n" +
			"                \"rehostsPolicy\": null,\n" +
			"                \"returnsPolicy\": null,\n" +
			"                \"repairsPolicy\": null,\n" +
			"                \"extraActivationsPolicy\": null,\n" +
			"                \"cancelLicensePolicy\": {\n" +
			"                  \"isCancelLicense\": false\n" +
			"                },\n" +
			"                \"virtualLicensePolicy\": {\n" +
			"                  \"isVirtualLicense\": true\n" +
			"                },\n" +
			"                \"reinstallPolicy\": null\n" +
			"              },\n" +
			"              \"orderId\": \"\",\n" +
			"              \"orderLineNumber\": \"\",\n" +
			"              \"numberOfCopies\": 100,\n" +
			"              \"startDate\": \"2015-03-26\",\n" +
			"              \"startDateOption\": \"DEFINE_AT_FIRST_ACTIVATION\",\n" +
			"              \"isPermanent\": true,\n" +
			"              \"term\": null,\n" +
			"              \"expirationDate\": null,\n" +
			"              \"versionDate\": null,\n" +
			"              \"versionDateAttributes\": {\n" +
			"                \"versionOption\": \"DEFINE_NOW\",\n" +
			"                \"duration\": null\n" +
			"              },\n" +
			"              \"lineItemType\": null,\n" +
			"              \"entitledProducts\": [\n" +
			"                {\n" +
			"                  \"product\": {\n" +
			"                    \"uniqueId\": \"HID-20092\",\n" +
			"                    \"primaryKeys\": {\n" +
			"                      \"name\": \"Calculator\",\n" +
			"                      \"version\": \"1.0\"\n" +
			"                    }\n" +
			"                  },\n" +
			"                  \"quantity\": 1\n" +
			"                }\n" +
			"              ],\n" +
			"              \"numberOfRemainingCopies\": 0,\n" +
			"              \"availableExtraActivations\": 0,\n" +
			"              \"isTrustedType\": false,\n" +
			"              \"state\": \"DEPLOYED\",\n" +
			"              \"licenseTechnology\": {\n" +
			"                \"uniqueId\": \"HID-100\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"FLEXnet Licensing\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"activatableItemData\": null,\n" +
			"              \"createdOnDateTime\": null,\n" +
			"              \"lastModifiedDateTime\": null\n" +
			"            },\n" +
			"            \"channelPartner\": [\n" +
			"              {\n" +
			"                \"tierName\": \"bo.constants.partnertiernames.endcustomer\",\n" +
			"                \"organizationUnit\": {\n" +
			"                  \"uniqueId\": \"HID-16008\",\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"name\": \"UNKNOWN_ORG_UNIT\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"contact\": {\n" +
			"                  \"uniqueId\": null,\n" +
			"                  \"userName\": null,\n" +
			"                  \"primaryKeys\": null\n" +
			"                },\n" +
			"                \"currentOwner\": false\n" +
			"              }\n" +
			"            ]\n" +
			"          },\n" +
			"          {\n" +
			"            \"activatableItemType\": \"LINEITEM\",\n" +
			"            \"parentBulkEntitlementId\": null,\n" +
			"            \"entitlementId\": \"ENTITLEMENT_ID_8\",\n" +
			"            \"soldTo\": \"CusTest\",\n" +
			"            \"shipToEmail\": \"\",\n" +
			"            \"shipToAddress\": \"\",\n" +
			"            \"entitlementState\": \"DEPLOYED\",\n" +
			"            \"activatableItemData\": {\n" +
			"              \"activationId\": {\n" +
			"                \"id\": \"ACTIVATION_ID_9\",\n" +
			"                \"autogenerate\": null\n" +
			"              },\n" +
			"              \"product\": {\n" +
			"                \"uniqueId\": \"HID-20118\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                  \"version\": \"1.0\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"partNumber\": null,\n" +
			"              \"licenseModel\": {\n" +
			"                \"uniqueId\": \"HID-21010\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL 10 Day Trial\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"licenseModelAttributes\": null,\n" +
			"              \"alternateLicenseModel1\": null,\n" +
			"              \"alternateLicenseModel2\": null,\n" +
			"              \"fNPTimeZoneValue\": null,\n" +
			"              \"policyAttributes\": {\n" +
			"                \"rehostsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"returnsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"repairsPolicy\": null,\n" +
			"                \"extraActivationsPolicy\": null,\n" +
			"                \"cancelLicensePolicy\": {\n" +
			"                  \"isCancelLicense\": false\n" +
			"                },\n" +
			"                \"virtualLicensePolicy\": {\n" +
			"                  \"isVirtualLicense\": true\n" +
			"                },\n" +
			"                \"reinstallPolicy\": null\n" +
			"              },\n" +
			"              \"orderId\": \"\",\n" +
			"              \"orderLineNumber\": \"\",\n" +
			"              \"numberOfCopies\": 1,\n" +
			"              \"startDate\": \"2015-03-19\",\n" +
			"              \"startDateOption\": \"DEFINE_AT_FIRST_ACTIVATION\",\n" +
			"              \"isPermanent\": false,\n" +
			"              \"term\": {\n" +
			"                \"numDuration\": 10,\n" +
			"                \"durationUnit\": \"DAYS\"\n" +
			"              },\n" +
			"              \"expirationDate\": \"2015-03-29\",\n" +
			"              \"versionDate\": null,\n" +
			"              \"versionDateAttributes\": null,\n" +
			"              \"lineItemType\": null,\n" +
			"              \"entitledProducts\": [\n" +
			"                {\n" +
			"                  \"product\": {\n" +
			"                    \"uniqueId\": \"HID-20118\",\n" +
			"                    \"primaryKeys\": {\n" +
			"                      \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                      \"version\": \"1.0\"\n" +
			"                    }\n" +
			"                  },\n" +
			"                  \"quantity\": 1\n" +
			"                }\n" +
			"              ],\n" +
			"              \"numberOfRemainingCopies\": 1,\n" +
			"              \"availableExtraActivations\": 0,\n" +
			"              \"isTrustedType\": false,\n" +
			"              \"state\": \"DEPLOYED\",\n" +
			"              \"licenseTechnology\": {\n" +
			"                \"uniqueId\": \"HID-100\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"FLEXnet Licensing\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"activatableItemData\": null,\n" +
			"              \"createdOnDateTime\": null,\n" +
			"              \"lastModifiedDateTime\": null\n" +
			"            },\n" +
			"            \"channelPartner\": [\n" +
			"              {\n" +
			"                \"tierName\": \"bo.constants.partnertiernames.endcustomer\",\n" +
			"                \"organizationUnit\": {\n" +
			"                  \"uniqueId\": \"HID-20197\",\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"name\": \"CusTest\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"contact\": {\n" +
			"                  \"uniqueId\": null,\n" +
			"                  \"userName\": null,\n" +
			"                  \"primaryKeys\": null\n" +
			"                },\n" +
			"                \"currentOwner\": true\n" +
			"              }\n" +
			"            ]\n" +
			"          },\n" +
			"          {\n" +
			"            \"activatableItemType\": \"LINEITEM\",\n" +
			"            \"parentBulkEntitlementId\": null,\n" +
			"            \"entitlementId\": \"ENTITLEMENT_ID_9\",\n" +
			"            \"soldTo\": \"Westfield Academy\",\n" +
			"            \"shipToEmail\": \"\",\n" +
			"            \"shipToAddress\": \"\",\n" +
			"            \"entitlementState\": \"DEPLOYED\",\n" +
			"            \"activatableItemData\": {\n" +
			"              \"activationId\": {\n" +
			"                \"id\": \"ACTIVATION_ID_10\",\n" +
			"                \"autogenerate\": null\n" +
			"              },\n" +
			"              \"product\": {\n" +
			"                \"uniqueId\": \"HID-20118\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                  \"version\": \"1.0\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"partNumber\": null,\n" +
			"              \"licenseModel\": {\n" +
			"                \"uniqueId\": \"HID-21006\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"EFDC_EVRALIX_TRIAL_30\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"licenseModelAttributes\": null,\n" +
			"              \"alternateLicenseModel1\": null,\n" +
			"              \"alternateLicenseModel2\": null,\n" +
			"              \"fNPTimeZoneValue\": null,\n" +
			"              \"policyAttributes\": {\n" +
			"                \"rehostsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"returnsPolicy\": {\n" +
			"                  \"allowedCount\": 2,\n" +
			"                  \"policyTerm\": {\n" +
			"                    \"duration\": 1,\n" +
			"                    \"durationUnit\": \"YEARS\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"repairsPolicy\": null,\n" +
			"                \"extraActivationsPolicy\": null,\n" +
			"                \"cancelLicensePolicy\": {\n" +
			"                  \"isCancelLicense\": false\n" +
			"                },\n" +
			"                \"virtualLicensePolicy\": {\n" +
			"                  \"isVirtualLicense\": true\n" +
			"                },\n" +
			"                \"reinstallPolicy\": null\n" +
			"              },\n" +
			"              \"orderId\": \"\",\n" +
			"              \"orderLineNumber\": \"\",\n" +
			"              \"numberOfCopies\": 1,\n" +
			"              \"startDate\": null,\n" +
			"              \"startDateOption\": \"DEFINE_AT_FIRST_ACTIVATION\",\n" +
			"              \"isPermanent\": false,\n" +
			"              \"term\": {\n" +
			"                \"numDuration\": 10,\n" +
			"                \"durationUnit\": \"DAYS\"\n" +
			"              },\n" +
			"              \"expirationDate\": null,\n" +
			"              \"versionDate\": null,\n" +
			"              \"versionDateAttributes\": null,\n" +
			"              \"lineItemType\": null,\n" +
			"              \"entitledProducts\": [\n" +
			"                {\n" +
			"                  \"product\": {\n" +
			"                    \"uniqueId\": \"HID-20118\",\n" +
			"                    \"primaryKeys\": {\n" +
			"                      \"name\": \"CVL Grid Trial 1.0\",\n" +
			"                      \"version\": \"1.0\"\n" +
			"                    }\n" +
			"                  },\n" +
			"                  \"quantity\": 1\n" +
			"                }\n" +
			"              ],\n" +
			"              \"numberOfRemainingCopies\": 1,\n" +
			"              \"availableExtraActivations\": 0,\n" +
			"              \"isTrustedType\": false,\n" +
			"              \"state\": \"DEPLOYED\",\n" +
			"              \"licenseTechnology\": {\n" +
			"                \"uniqueId\": \"HID-100\",\n" +
			"                \"primaryKeys\": {\n" +
			"                  \"name\": \"FLEXnet Licensing\"\n" +
			"                }\n" +
			"              },\n" +
			"              \"activatableItemData\": null,\n" +
			"              \"createdOnDateTime\": null,\n" +
			"              \"lastModifiedDateTime\": null\n" +
			"            },\n" +
			"            \"channelPartner\": [\n" +
			"              {\n" +
			"                \"tierName\": \"bo.constants.partnertiernames.endcustomer\",\n" +
			"                \"organizationUnit\": {\n" +
			"                  \"uniqueId\": \"HID-20272\",\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"name\": \"Westfield Academy\"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"contact\": {\n" +
			"                  \"uniqueId\": \"HID-20265\",\n" +
			"                  \"userName\": null,\n" +
			"                  \"primaryKeys\": {\n" +
			"                    \"firstName\": \"Jamie\",\n" +
			"                    \"lastName\": \"Brooks\",\n" +
			"                    \"emailAddress\": \"jbrooks@westfield.example\",\n" +
			"                    \"phoneNumber\": \" \"\n" +
			"                  }\n" +
			"                },\n" +
			"                \"currentOwner\": true\n" +
			"              }\n" +
			"            ]\n" +
			"          }\n" +
			"        ]\n" +
			"      }\n" +
			"    }\n" +
			"  ],\n" +
			"  \"Exception\": null\n" +
			"}";

		/// <summary>
		/// Turns an enum value into display text by reflecting on the member whose name ToString
		/// returns. It yields the text of that member's DescriptionAttribute when present,
		/// otherwise the member name itself, and a fixed message when no member matches.
		/// </summary>
		internal static string GetDescriptionForEnum(Enum @enum)
		{
			// ToString gives a member name only for a value that matches a single named member. An
			// undefined value such as (SomeEnum)99 gives "99", and a combination of flag members
			// gives a comma-separated list, and neither of those names a field.
			FieldInfo field = @enum.GetType().GetField(@enum.ToString());
			// For those unmatched values GetField returns null, and the method returns the fixed
			// text "Unknown Error" instead of throwing.
			if (field == null)
			{
				return "Unknown Error";
			}
			// Passing false for inherit looks only at attributes declared on this field. The cast
			// holds because GetCustomAttributes with a type filter returns an array of that
			// attribute type.
			DescriptionAttribute[] array = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
			// A member without a Description falls back to its own name, so adding the attribute
			// to a member later changes the text every caller shows for it.
			if (array.Length == 0)
			{
				return @enum.ToString();
			}
			// DescriptionAttribute allows only one instance per member, so index 0 is the only
			// entry the array can hold here.
			return array[0].Description;
		}

		/// <summary>
		/// Downloads a location page from the licensing host and splits it into a public-IP text
		/// and an address text through ParseEVRALIXLocation. Any network or parsing failure inside
		/// the try leaves both outputs as empty strings, so callers must accept "" for either
		/// value.
		/// </summary>
		public static void Get_PC_Organization(out string publicIP, out string addressInfo)
		{
			// The locals start empty so that the out parameters are still definitely assigned with
			// "" when the download throws and the catch swallows it.
			string str = "";
			string str1 = "";
			try
			{
				// DownloadString blocks until the whole reply has arrived. The argument order,
				// str1 then str, matches ParseEVRALIXLocation's addressInfo-before-publicIP
				// signature, so str ends up with the IP triple and str1 with the region text.
				ParseEVRALIXLocation(new WebClient().DownloadString("http://licensing.example/GetTimeLocation.php"), out str1, out str);
			}
			catch
			{
			}
			// The out parameters are copied from the locals after the try, so every path, failing
			// or not, assigns both of them.
			publicIP = str;
			addressInfo = str1;
		}

		/// <summary>
		/// Builds "Caption,OSArchitecture,CSDVersion" from the WMI Win32_OperatingSystem class. A
		/// null property leaves its slot empty, so a system without a service pack gives something
		/// like "Caption,64-bit," with a trailing comma.
		/// </summary>
		public static string getOperatingSystemInfo()
		{
			// Stays "" unless the whole query succeeds, because the join runs after the loop
			// inside the try. An exception partway through discards any values already read.
			string str = "";
			string str1 = "";
			string str2 = "";
			string str3 = "";
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("select * from Win32_OperatingSystem");
				// Get runs the WQL query. If several instances came back, each later one
				// overwrites the earlier values, so the last instance wins.
				foreach (ManagementObject obj in managementObjectSearcher.Get())
				{
					// Each property is checked for null before ToString, so a missing value keeps
					// its slot empty instead of jumping to the catch and losing the other two.
					if (obj["Caption"] != null)
					{
						str1 = obj["Caption"].ToString();
					}
					if (obj["OSArchitecture"] != null)
					{
						str2 = obj["OSArchitecture"].ToString();
					}
					if (obj["CSDVersion"] != null)
					{
						str3 = obj["CSDVersion"].ToString();
					}
				}
				// Joins the values in a fixed order (caption, architecture, service pack) with
				// plain commas and no quoting.
				str = string.Concat(new string[] { str1, ",", str2, ",", str3 });
			}
			catch
			{
			}
			// Returns "" when WMI is unavailable or the query throws.
			return str;
		}

        /// <summary>
        /// Returns the cached "latitude,longitude" text. It stays null until setLocation has been
        /// called and the watcher has reported a known position, and afterwards it holds the last
        /// fix taken.
        /// </summary>
        public static string getLocation()
        {
            return localPcLocation;
        }

        /// <summary>
        /// Latitude and longitude as text. Only Watcher_StatusChanged writes them.
        /// </summary>
        static string localPcLatitude;
        static string localPcLongitude;
        /// <summary>
        /// Combined "lat,lon" text that getLocation hands out. It is static, so every caller sees
        /// the same last fix.
        /// </summary>
        static string localPcLocation;
        /// <summary>
        /// The single watcher shared by setLocation and the event handler. The handler reads this
        /// field's Position rather than the event sender, so it always refers to whichever watcher
        /// is current.
        /// </summary>
        static GeoCoordinateWatcher Watcher = null;
        /// <summary>
        /// Starts a fresh asynchronous location lookup and replaces any earlier watcher. The call
        /// returns at once, and Watcher_StatusChanged fills the cache later. Until then the earlier
        /// cached value, or null, stays in place.
        /// </summary>
        public static void setLocation()
        {
            // The old watcher is unhooked before it is stopped and disposed. A late StatusChanged
            // from it would otherwise run the handler, which reads the static field and would then
            // see the new, possibly not yet ready, watcher.
            if (Watcher != null)
            {
                Watcher.StatusChanged -= Watcher_StatusChanged;
                Watcher.Stop();
                Watcher.Dispose();
            }
            // The handler is attached before Start so that no status change raised once the
            // watcher starts can be missed.
            Watcher = new GeoCoordinateWatcher();
            Watcher.StatusChanged += Watcher_StatusChanged;
            Watcher.Start();

        }
        /// <summary>
        /// Runs on each status change of the watcher. Only the Ready status with a known location
        /// updates the cache; other statuses such as Initializing, NoData or Disabled leave the
        /// earlier value untouched.
        /// </summary>
        static void Watcher_StatusChanged(object sender, GeoPositionStatusChangedEventArgs e)
        {
            if (e.Status == GeoPositionStatus.Ready)
            {
                // IsUnknown is true when no coordinates exist even though the status is Ready.
                // Skipping that case keeps the cache from holding the NaN values of an unknown
                // coordinate.
                if (!Watcher.Position.Location.IsUnknown)
                {
                    // The double values are turned into text with ToString, which uses the current
                    // culture's number format.
                    localPcLatitude = Watcher.Position.Location.Latitude.ToString();
                    localPcLongitude = Watcher.Position.Location.Longitude.ToString();
                    // For example, latitude 47.5 and longitude -122.25 give "47.5,-122.25" under a
                    // culture whose decimal separator is a dot.
                    localPcLocation = localPcLatitude + "," + localPcLongitude;
                    // Stopping after the first good fix means later movement does not update the
                    // cache until setLocation is called again and a new watcher reports.
                    Watcher.Stop();
                }
            }
        }

        /// <summary>
        /// Reads the display name of the first processor from the registry key for CPU 0. It
        /// returns "" when the key or value is absent or the read fails.
        /// </summary>
        public static string getProcessorInfo()
        {
            string processorInfo = "";
            try
            {
                // ReadSubTree asks only for read access. OpenSubKey returns null rather than
                // throwing when the key does not exist, and the next check covers that case.
                Microsoft.Win32.RegistryKey processor_name = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Hardware\Description\System\CentralProcessor\0", Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);
                if (processor_name != null)
                {
                    // The value is fetched twice, once to test for null and once to convert it, so
                    // only a present value is stored.
                    if (processor_name.GetValue("ProcessorNameString") != null)
                    {
                        processorInfo = processor_name.GetValue("ProcessorNameString").ToString();
                    }
                    // Close releases the registry handle once the value has been read.
                    processor_name.Close();
                }
            }
            catch
            {
            }
            return processorInfo;
        }

        /// <summary>
        /// Returns one property of a WMI class as text, taken from the first instance whose value
        /// can be read and converted, or "" when none can. For example, if the first instance's
        /// property is null, ToString throws, the inner catch swallows it, and the loop moves on to
        /// the second instance.
        /// </summary>
        public static string identifier(string wmiClass, string wmiProperty)
        {
            string result = "";
            try
            {
                // An unknown class name ends in the outer catch, and an unknown property name
                // raises inside the inner catch on every instance, so both cases return "".
                ManagementClass mc = new ManagementClass(wmiClass);
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if (result == "")
                    {
                        try
                        {
                            // The break follows the assignment, so the loop ends at the first
                            // instance that converts without throwing, even when its text is
                            // empty. A null value makes ToString throw, skips the break, and lets
                            // the next instance try.
                            result = mo[wmiProperty].ToString();
                            break;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Queries the base board serial number through WMI and returns the value of the last
        /// instance returned.
        /// </summary>
        public static string getMotherBoardID()
        {
            String serial = "";
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard");
                foreach (ManagementObject wmi in searcher.Get())
                {
                    // GetPropertyValue can return null when the board reports no serial. ToString
                    // then throws, and the catch returns whatever was read before, which is ""
                    // when there is a single board.
                    serial = wmi.GetPropertyValue("SerialNumber").ToString();
                }
                return serial;
            }
            catch (Exception)
            {
                // Any WMI failure returns that partial result instead of propagating.
                return serial;
            }
        }


        /// <summary>
        /// Name of the account running the process, without a domain part.
        /// </summary>
        public static string getUserName()
        {
            return System.Environment.UserName;
        }
        /// <summary>
        /// Domain of the current user. On a machine that is not joined to a domain this is the
        /// computer name.
        /// </summary>
        public static string getNetworkName()
        {
            return System.Environment.UserDomainName;
        }

        /// <summary>
        /// Cuts labelled fields out of a page laid out as "Label: value&lt;br/&gt;" lines and packs
        /// them into two comma-joined strings. publicIP gets "IP Address,Host Name,Org" and
        /// addressInfo gets "Region,City,Country". Each value is the text between the end of its
        /// label and the next "&lt;br/&gt;" after the label.
        /// </summary>
        internal static void ParseEVRALIXLocation(string localSource, out string addressInfo, out string publicIP)
		{
			string source = localSource;
			// Both outputs start empty so that every path, including the catch, leaves them
			// assigned.
			addressInfo = "";
			publicIP = "";
			// For blank input, publicIP is set to a fixed address. The try below then finds no
			// "Current Date:" label and leaves that value as set, with addressInfo empty.
			if (localSource.Trim() == "")
			{
				addressInfo = "";
				publicIP = "11.11.11.11";
			}
			try
			{
				// The "Current Date:" label acts as the gate: parsing of the other fields goes
				// ahead only when this label and a following "<br/>" both exist.
				string str = "Current Date:";
				int num = source.IndexOf(str);
				int num1 = 0;
				if (num >= 0)
				{
					// IndexOf with a start index searches from the label onward, so the "<br/>"
					// found is the one that ends this field, not one from an earlier line.
					num1 = source.IndexOf("<br/>", num);
				}
				// IndexOf returns -1 for an absent marker, and num1 stays 0 when the label itself
				// was not found, so this test needs both to be present.
				if (num >= 0 && num1 > 0)
				{
					source.Substring(num + str.Length, num1 - num - str.Length);
					// The labels after the gate are searched from the start of the text, not after
					// the previous field, so the first occurrence of each label anywhere in the
					// page is used.
					str = "IP Address:";
					num = source.IndexOf(str);
					// If a label is missing, IndexOf gives -1 and IndexOf("<br/>", -1) throws
					// ArgumentOutOfRangeException. The catch then leaves both outputs empty,
					// because they are assigned only at the end.
					num1 = source.IndexOf("<br/>", num);
					string str1 = source.Substring(num + str.Length, num1 - num - str.Length);
					str = "Host Name:";
					num = source.IndexOf(str);
					num1 = source.IndexOf("<br/>", num);
					// The Host Name value goes into the second slot of publicIP.
					string str2 = source.Substring(num + str.Length, num1 - num - str.Length);
					str = "City:";
					num = source.IndexOf(str);
					num1 = source.IndexOf("<br/>", num);
					// City is read before Region here but placed second in addressInfo.
					string str3 = source.Substring(num + str.Length, num1 - num - str.Length);
					str = "Region:";
					num = source.IndexOf(str);
					num1 = source.IndexOf("<br/>", num);
					string str4 = source.Substring(num + str.Length, num1 - num - str.Length);
					str = "Country:";
					num = source.IndexOf(str);
					num1 = source.IndexOf("<br/>", num);
					string str5 = source.Substring(num + str.Length, num1 - num - str.Length);
					str = "Location:";
					num = source.IndexOf(str);
					num1 = source.IndexOf("<br/>", num);
					source.Substring(num + str.Length, num1 - num - str.Length);
					str = "Org:";
					num = source.IndexOf(str);
					num1 = source.IndexOf("<br/>", num);
					// The Org value completes the publicIP triple.
					string str6 = source.Substring(num + str.Length, num1 - num - str.Length);
					publicIP = string.Concat(new string[] { str1, ",", str2, ",", str6 });
					// Region, City and Country are joined in that order, whatever order they
					// appear in on the page.
					addressInfo = string.Concat(new string[] { str4, ",", str3, ",", str5 });
				}
			}
			catch
			{
			}
		}

        /// <summary>
        /// Reads a page that marks values as "Label: &lt;b&gt;value&lt;/b&gt;" and returns the
        /// public IP plus "region,city,country" text. Blank input short-circuits to a fixed pair of
        /// outputs.
        /// </summary>
        internal static void ParseLocation(string localSource, out string addressInfo, out string publicIP)
		{
			string str = null;
			string str1;
            string str2;
            string str3;
            int index = 0;
			int num = 0;
			string str4 = null;
			addressInfo = "";
			publicIP = "";
			str = localSource;
			// Blank or whitespace-only input returns the fixed pair at once, so no marker search
			// runs.
			if (string.IsNullOrEmpty(str.Trim()))
			{
				publicIP = "11.11.11.11";
				addressInfo = "Sampletown, Stateland, Countryland";
				return;
			}
			// The hard-coded offsets below equal each marker's length: 22 characters for this one,
			// 11 for "Region: <b>", 9 for "City: <b>" and 12 for "Country: <b>". Changing a marker
			// means changing its offset too.
			str4 = "Your IP Address is <b>";
			index = str.IndexOf(str4);
			num = index >= 0 ? str.IndexOf("</b>", index) : -1;
			// IndexOf returns -1 for a missing marker, and parsing is then skipped. There is no
			// try block here, so exceptions from IndexOf or Substring reach the caller.
			if (index >= 0)
			{
				publicIP = str.Substring(index + 22, num - index - 22);
				str4 = "Region: <b>";
				index = str.IndexOf(str4);
				// Region, City and Country are each searched from the start of the text, while
				// each closing "</b>" is searched from that label's position onward, so the tag
				// found belongs to that label.
				num = str.IndexOf("</b>", index);
				str1 = str.Substring(index + 11, num - index - 11);
				str4 = "City: <b>";
				index = str.IndexOf(str4);
				num = str.IndexOf("</b>", index);
				str2 = str.Substring(index + 9, num - index - 9);
				str4 = "Country: <b>";
				index = str.IndexOf(str4);
				num = str.IndexOf("</b>", index);
				str3 = str.Substring(index + 12, num - index - 12);
				// The order is "region,city,country", the same order ParseEVRALIXLocation uses
				// for addressInfo.
				addressInfo = string.Concat(new string[] { str1, ",", str2, ",", str3 });
			}
		}

        /// <summary>
        /// Fetches a public IP-echo page and returns the text between "Address: " and the last
        /// "&lt;/body&gt;" in the reply.
        /// </summary>
        internal static string GetPublicIP()
		{
			string end = "";
			try
			{
				// The using blocks dispose the response and the reader before the text is cut, so
				// the connection is released even if parsing then throws.
				using (WebResponse response = WebRequest.Create("http://checkip.dyndns.org/").GetResponse())
				{
					using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
					{
						end = streamReader.ReadToEnd();
					}
				}
				int index = end.IndexOf("Address: ") + 9;
				int num = end.LastIndexOf("</body>");
				// end is replaced only when Substring succeeds. If Substring throws, the catch
				// returns the whole page text; a network failure returns "".
				end = end.Substring(index, num - index);
			}
			catch
			{
			}
			return end;
		}

		/// <summary>
		/// Returns the first IPv4 address that DNS lists for this machine's host name, or "" when
		/// there is none or the lookup fails.
		/// </summary>
		public static string getLocalIPAddress()
		{
			string str = "";
			try
			{
				// The order is whatever the resolver returns, so on a machine with several
				// adapters the address picked depends on that order.
				IPAddress[] addressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
				int num = 0;
				// Only the non-IPv4 branch advances num, and the IPv4 branch leaves with break, so
				// every pass either moves on or ends the loop.
				while (num < (int)addressList.Length)
				{
					IPAddress pAddress = addressList[num];
					if (pAddress.AddressFamily != AddressFamily.InterNetwork)
					{
						num++;
					}
					else
					{
						str = pAddress.ToString();
						break;
					}
				}
			}
			catch
			{
			}
			return str;
		}

		/// <summary>
		/// Wraps one activation request for the license service in a single-element array. It holds
		/// the activation id, a node-id array with the one nodeLockId, and the client info text
		/// carried in shipToAddress, which defaults to "".
		/// </summary>
		public static createFulfillmentDataType[] CreateFulfillmentData(string activationId, string nodeLockId, bool startDateSpecified, string clientlicenseInfo = "")
		{
			return new createFulfillmentDataType[] { new createFulfillmentDataType()
			{
				// startDate is always today's local date at midnight. Under the XmlSerializer
				// convention for optional value members, the paired startDateSpecified flag
				// decides whether that date is written into the request.
				startDateSpecified = startDateSpecified,
				startDate = DateTime.Today,
				activationId = activationId,
				nodeIds = new string[] { nodeLockId },
				shipToAddress = clientlicenseInfo
			} };
		}

		/// <summary>
		/// Builds a one-element return request that names the fulfillment by its id inside
		/// primaryKeys.
		/// </summary>
		internal static returnFulfillmentDataType[] CreateReturnFulfillmentData(string fulfillmentId)
		{
			fulfillmentIdentifierType _fulfillmentIdentifierType = new fulfillmentIdentifierType()
			{
				primaryKeys = new fulfillmentPKType()
				{
					fulfillmentId = fulfillmentId
				}
			};
			// overridePolicy is true and its Specified flag is set as well. Under the
			// XmlSerializer convention, a value member whose Specified flag is false is left out
			// of the message.
			return new returnFulfillmentDataType[] { new returnFulfillmentDataType()
			{
				fulfillmentIdentifier = _fulfillmentIdentifierType,
				overridePolicy = true,
				overridePolicySpecified = true
			} };
		}

		/// <summary>
		/// Serializes any object with XmlSerializer into a string and loads that string into a new
		/// XmlDocument. The XmlSerializerNamespaces holding only an empty name drops the xsi and
		/// xsd declarations that XmlSerializer otherwise puts on the root element.
		/// </summary>
		internal static XmlDocument SerializeToXml(object obj)
		{
			XmlDocument xmlDocument;
			using (StringWriter stringWriter = new StringWriter())
			{
				// XmlParser wraps the StringWriter and is passed to Serialize as the output. The
				// finally block disposes it whether or not serialization throws.
				XmlParser xmlParser = new XmlParser(stringWriter);
				try
				{
					// obj.GetType() is used rather than a declared type, so the runtime type
					// decides the root element and members. A null obj throws here and the
					// exception reaches the caller.
					new XmlSerializer(obj.GetType()).Serialize(xmlParser, obj, new XmlSerializerNamespaces(new XmlQualifiedName[] { XmlQualifiedName.Empty }));
					XmlDocument xmlDocument1 = new XmlDocument();
					// LoadXml parses the serialized text again. Malformed output raises
					// XmlException to the caller, and no partial document is returned.
					xmlDocument1.LoadXml(stringWriter.ToString());
					xmlDocument = xmlDocument1;
				}
				finally
				{
					if (xmlParser != null)
					{
						((IDisposable)xmlParser).Dispose();
					}
				}
			}
			return xmlDocument;
		}

		/// <summary>
		/// Writes content as UTF-8 bytes. FileMode.Create creates the file or truncates an existing
		/// one, so earlier content is replaced entirely. I/O errors reach the caller.
		/// </summary>
		internal static void WriteFile(string filePath, string content)
		{
			using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
				{
					// Writing a byte array puts the raw bytes on disk with no length prefix,
					// unlike BinaryWriter.Write(string). GetBytes adds no byte-order mark.
					binaryWriter.Write(Encoding.UTF8.GetBytes(content));
					binaryWriter.Flush();
					binaryWriter.Close();
				}
				fileStream.Close();
			}
		}

		/// <summary>
		/// Reads the whole file as one string. StreamReader honours a byte-order mark and otherwise
		/// decodes as UTF-8, which matches what WriteFile produces. A missing file or I/O error
		/// throws to the caller.
		/// </summary>
		internal static string ReadFile(string filePath)
		{
			string end;
			using (StreamReader streamReader = new StreamReader(filePath))
			{
				end = streamReader.ReadToEnd();
				streamReader.Close();
			}
			return end;
		}
	}
}
