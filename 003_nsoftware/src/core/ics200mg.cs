/*
 * Adapts the generic base ics200or for the Amazon S3 events owner. It creates new instances of its
 * three type parameters, returns three tables created once per instance, and handles the
 * "StorageClass" setting by mapping between class numbers 1 to 7 and storage-class names held on
 * dej. It forwards fragment-complete and part-list notifications to the owner only when the owner
 * implements IAmazons3Events.
 */
namespace nsoftware.core
{
   using System;

   using nsoftware.core.j2cs;


   internal class ics200mg : ics200or<ics200os, ics200ou, ics200ov>
   {
      /// <summary>
      /// Null unless the owner implements IAmazons3Events, in which case both forwarders below do
      /// nothing.
      /// </summary>
      private IAmazons3Events events;
      /// <summary>
      /// Each table is created once per instance, and its accessor returns that same object on
      /// every call.
      /// </summary>
      private ics200c firstTable = new ics200c();
      private ics200c secondTable = new ics200c();
      private ics200c thirdTable = new ics200c();
      public ics200mg(Object owner, Object context) : base(owner, context, 0)
      {
         if (owner is IAmazons3Events)
         {
            events = (IAmazons3Events) owner;
         }
      }

      protected internal override ics200os hi()
      {
         return new ics200os();
      }

      protected internal override ics200ou hj()
      {
         return new ics200ou();
      }

      protected internal override ics200ov hk()
      {
         return new ics200ov();
      }

      protected internal override ics200c hl()
      {
         return firstTable;
      }

      protected internal override ics200c hm()
      {
         return secondTable;
      }

      protected internal override ics200c hn()
      {
         return thirdTable;
      }

      /// <summary>
      /// Only "StorageClass" is handled here and every other name goes to the base. When
      /// setting.c() is true the current class number is returned as text, such as "3" for
      /// STANDARD_IA; otherwise the number from setting.h() is applied and "" is returned.
      /// </summary>
      protected internal override string ho(ics200ea setting)
      {
         if (setting.a("StorageClass"))
         {
            if (setting.c())
            {
               return "" + GetStorageClass();
            }
            else
            {
               SetStorageClass(setting.h());
            }
         }
         else
         {
            return base.ho(setting);
         }
         return "";
      }

      /// <summary>
      /// Tests the names in a fixed order and returns the number of the first match, falling back
      /// to 1 when none match.
      /// </summary>
      private int GetStorageClass()
      {
         if (dej.f("REDUCED_REDUNDANCY"))
            return 2;
         if (dej.f("STANDARD_IA"))
            return 3;
         if (dej.f("ONEZONE_IA"))
            return 4;
         if (dej.f("INTELLIGENT_TIERING"))
            return 5;
         if (dej.f("GLACIER"))
            return 6;
         if (dej.f("DEEP_ARCHIVE"))
            return 7;
         return 1;
      }

      /// <summary>
      /// The inverse of GetStorageClass for 2 to 7; 1, zero, negatives and any other value take the
      /// default branch.
      /// </summary>
      private void SetStorageClass(int storageClass)
      {
         switch (storageClass)
         {
            case 2:
               dej.e("REDUCED_REDUNDANCY");
               break;

            case 3:
               dej.e("STANDARD_IA");
               break;

            case 4:
               dej.e("ONEZONE_IA");
               break;

            case 5:
               dej.e("INTELLIGENT_TIERING");
               break;

            case 6:
               dej.e("GLACIER");
               break;
            case 7:
               dej.e("DEEP_ARCHIVE");
               break;

            default:
               dej.c();
               break;
         }
      }

      public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
      {
         if (events != null)
         {
            events.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
         }
      }

      /// <summary>
      /// Passes the part details unchanged to FirePartList.
      /// </summary>
      public override void hp(int partNumber, string eTag, string lastModified, long size, string ownerId, string ownerName, string storageClass)
      {
         if (events != null)
         {
            events.FirePartList(partNumber, eTag, lastModified, size, ownerId, ownerName, storageClass);
         }
      }
   }

}
