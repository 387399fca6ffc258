/*
 * Holds one process-wide user profile, created on first access through instance. The profile takes
 * the device's unique identifier as its hash. Birth year starts as the current year and gender
 * starts as Unknown until callers set them.
 */
using UnityEngine;
using System;

namespace GaldaLin.Analytics {

    public class AGUser {
        private static AGUser _instance;
        private AGUser.Gender _gender;
        private int _birthYear;
        private string _userHash;

        public enum Gender {
			Unknown=0,
            Male = 1,
            Female = 2,
        }
        
        AGUser() {
            _userHash = SystemInfo.deviceUniqueIdentifier;
            // Until it is set, this default makes any age worked out from it zero.
            _birthYear = DateTime.Now.Year;
            _gender = Gender.Unknown;
        }
        
        public static AGUser instance {
			get {
            	if (_instance == null) {
                	_instance = new AGUser();
				}
            	return _instance;
			}
        }

        public string userHash {
			get { return _userHash; }
		}
        public int birthYear {
            get { return _birthYear; }
            set { _birthYear = value; }
        }

        public Gender gender {
            get { return _gender; }
            set { _gender = value; }
        }
    }
    
}
