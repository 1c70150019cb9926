using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using AForge.Robotics.Surveyor;

namespace AForgeNetController
{
    public class AForgeNetController
    {
        private const string _defaultIpAddress = "169.254.0.10";

        //keep the connection alive
        private static SVS _singleController = null;

        public AForgeNetController()
        {
            // Creates the shared link only on the first construction, and later instances reuse
            // it.
            if (_singleController == null)
            {
                _singleController = new SVS();
            }
        }

        public bool IsConnected
        {
            get 
            {
                if (_singleController.IsConnected)
                {
                    return true;
                }
                return false;
            }
        }

        #region Methods

        /// <summary>
        /// Connects to the specified ip address
        /// </summary>
        /// <param name="ipAddress">IP address of the Surveyor SRV-1 robotic controller</param>
        public void Connect(string ipAddress)
        {
            bool connected = false;
            // Loops until the link reports connected, or until the user cancels a failed attempt;
            // the link then stays unconnected, as IsConnected tells.
            while (!connected)
            {
                try
                {
                    _singleController.Connect(ipAddress);
                }
                catch (Exception ex)
                {
                    // Each failed attempt opens a modal box: OK retries, Cancel gives up.
                    if (MessageBox.Show(ex.Message + " Click OK, to try again.", string.Empty, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        return;
                }
                // Gives the link 250 ms to settle before IsConnected is checked, so each attempt
                // takes at least a quarter second.
                Thread.Sleep(250);

                if (_singleController.IsConnected)
                {
                    connected = true;
                }
            }
        }
        
        /// <summary>
        /// Controls the motors individually as well as the duration they run for
        /// </summary>
        /// <param name="leftSpeed">Left motor speed</param>
        /// <param name="rightSpeed">Right motor speed</param>
        /// <param name="duration">Duration in milliseconds that the motors should run for</param>
        public void Motor(int leftSpeed, int rightSpeed, int duration)
        {
            // Integer division turns milliseconds into tens of milliseconds and rounds down, so
            // 1234 ms becomes 123 and any duration under 10 ms becomes 0.
            duration = duration / 10;
            try
            {
                // Any exception is swallowed, so the caller gets no sign that the motors did not
                // run.
                _singleController.RunMotors(leftSpeed, rightSpeed, duration);
            }
            catch (Exception)
            { 
            } 
        }

        /// <summary>
        /// Takes in a move command and executes it
        /// </summary>
        /// <param name="command">Move command name</param>
        public void ControlMotors(SRV1.MotorCommand command)
        {
            try
            {
                _singleController.ControlMotors(command);
            }
            catch (Exception)
            {
            } 
        }

        public void SetQuality(int quality)
        {
            try
            {
                _singleController.SetQuality(quality);
            }
            catch (Exception)
            {
            }
        }

        public void SetResolution(SRV1.VideoResolution resolution)
        {
            try
            {
                _singleController.SetResolution(resolution);
            }
            catch (Exception)
            {
            }
        }

        public SRV1Camera GetCamera(SVS.Camera camera)
        {
            // Unlike the other calls this has no try block, so exceptions from the shared link
            // reach the caller.
            return _singleController.GetCamera(camera);
        }

        /// <summary>
        /// Get the left bitmap image
        /// </summary>
        /// <returns>An image from the left mote camera feed or last good CRC image</returns>
        public Bitmap GetLeftImage()
        {
            // Not wrapped in a try block, so exceptions from GetImage reach the caller.
            return _singleController.GetImage(SVS.Camera.Left);
        }

        /// <summary>
        /// Get the right bitmap image
        /// </summary>
        /// <returns>An image from the right mote camera feed or last good CRC image</returns>
        public Bitmap GetRightImage()
        {
            return _singleController.GetImage(SVS.Camera.Right);
        }

        /// <summary>
        /// Try to connect with the default IP address
        /// </summary>
        public void Connect()
        {
            bool connected = false;
            // Retries like Connect(string), but silently, and gives up after 20 attempts; the
            // link then stays unconnected, as IsConnected tells.
            for (int attempt = 0; !connected && attempt < 20; attempt++)
            {
                try
                {
                    _singleController.Connect(_defaultIpAddress);
                }
                catch (Exception)
                {
                    //dont show the exception message
                }
                Thread.Sleep(250);

                if (_singleController.IsConnected)
                {
                    connected = true;
                }
            }
        }

        /// <summary>
        /// Try to disconnect
        /// </summary>
        public void Disconnect()
        {
            try
            {
                _singleController.Disconnect();
            }
            catch (Exception) 
            { 
                //Dont show the message box here.
            }
        }

        /// <summary>
        /// Stop the robot motors
        /// </summary>
        public void StopMotors()
        {
            try
            {
                _singleController.StopMotors();
            }
            catch (Exception) 
            {
            }
        }

        public string GetVersion()
        {
            // Returns an empty string instead of throwing when the version request fails.
            string version = string.Empty;

            try
            {
                version = _singleController.GetVersion();
            }
            catch (Exception)
            {
            }

            return version;
        }

        #endregion
    }
}
