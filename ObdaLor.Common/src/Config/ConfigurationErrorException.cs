/*
 * Wraps an underlying exception raised while accessing a configuration file.
 */
using System;

namespace ObdaLor.Common.Config {
  public class ConfigurationErrorException : Exception {
    public ConfigurationErrorException(Exception e) : base("Configuration file access problem", e) {
    }
  }
}
